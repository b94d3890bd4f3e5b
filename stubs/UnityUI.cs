// Stand-in for Unity's UI (UnityEngine.UI), its events (UnityEngine.Events) and pointer handlers
// (UnityEngine.EventSystems): state and callbacks only, nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events {
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public abstract class UnityEventBase {
		/// <summary>A copy whose listeners on an instantiated object are pointed at the copy's objects.</summary>
		internal abstract UnityEventBase copy(Func<object, object> map);

		protected static List<D> copyCalls<D>(List<D> calls, Func<object, object> map) where D : Delegate {
			return calls.ConvertAll(d => d.Target == null || map(d.Target) == d.Target ? d : (D)Delegate.CreateDelegate(typeof(D), map(d.Target), d.Method));
		}
	}

	public class UnityEvent : UnityEventBase {
		List<UnityAction> calls = new List<UnityAction>();
		public void AddListener(UnityAction call) { calls.Add(call); }
		public void RemoveAllListeners() { calls.Clear(); }
		public void Invoke() { foreach (var call in calls.ToArray()) call(); }
		internal override UnityEventBase copy(Func<object, object> map) {
			var e = (UnityEvent)Activator.CreateInstance(GetType());
			e.calls = copyCalls(calls, map);
			return e;
		}
	}

	public class UnityEvent<T0> : UnityEventBase {
		List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) { calls.Add(call); }
		public void RemoveAllListeners() { calls.Clear(); }
		public void Invoke(T0 arg0) { foreach (var call in calls.ToArray()) call(arg0); }
		internal override UnityEventBase copy(Func<object, object> map) {
			var e = (UnityEvent<T0>)Activator.CreateInstance(GetType());
			e.calls = copyCalls(calls, map);
			return e;
		}
	}
}

namespace UnityEngine.EventSystems {
	public class PointerEventData { }
	public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}

namespace UnityEngine.UI {
	using UnityEngine.Events;

	public class Graphic : Behaviour {
		public Color color = Color.white;
	}

	public class Text : Graphic {
		public string text = string.Empty;
	}

	public class Image : Graphic {
		public Sprite sprite;
	}

	public class Button : Behaviour {
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	/// <summary>Of the toggles in a group, turning one on turns the others off.</summary>
	public class ToggleGroup : Behaviour {
		internal readonly List<Toggle> toggles = new List<Toggle>();
	}

	/// <summary>Setting isOn to a new value fires onValueChanged, after the group's other toggles turned off.</summary>
	public class Toggle : Behaviour {
		public class ToggleEvent : UnityEvent<bool> { }
		public ToggleEvent onValueChanged = new ToggleEvent();
		[SerializeField] bool m_IsOn;
		ToggleGroup m_Group;
		public ToggleGroup group {
			get { return m_Group; }
			set {
				if (m_Group != null) m_Group.toggles.Remove(this);
				m_Group = value;
				if (value != null) value.toggles.Add(this);
			}
		}
		public bool isOn {
			get { return m_IsOn; }
			set {
				if (m_IsOn == value) return;
				m_IsOn = value;
				if (value && m_Group != null) foreach (var other in m_Group.toggles.ToArray()) if (other != this) other.isOn = false;
				onValueChanged.Invoke(value);
			}
		}
	}

	/// <summary>The value stays within minValue and maxValue; a change fires onValueChanged.</summary>
	public class Slider : Behaviour {
		public class SliderEvent : UnityEvent<float> { }
		public SliderEvent onValueChanged = new SliderEvent();
		public float minValue = 0f, maxValue = 1f;
		[SerializeField] float m_Value;
		public float value {
			get { return m_Value; }
			set {
				value = Mathf.Clamp(value, minValue, maxValue);
				if (m_Value == value) return;
				m_Value = value;
				onValueChanged.Invoke(value);
			}
		}
	}
}
