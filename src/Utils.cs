using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using DG.Tweening;

public static class Utils {
	const float tweenTime = 0.25f;

	/// <summary>
	/// Whether the last tween played on each object shows or hides it.
	/// </summary>
	static readonly Dictionary<GameObject, bool> shownStates = new Dictionary<GameObject, bool>();

	/// <summary>
	/// Sets a public field by name, converting the value to the field's type; an unknown name is ignored.
	/// </summary>
	public static void SetField(object obj, string fieldName, object value) {
		FieldInfo field = obj.GetType().GetField(fieldName, BindingFlags.Public | BindingFlags.Instance);
		if (field == null) {
			return;
		}
		field.SetValue(obj, field.FieldType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
	}

	public static void AddAt<T>(List<T> list, int index, T value) {
		while (list.Count <= index) {
			list.Add(default(T));
		}
		list[index] = value;
	}

	public static void SetActive(GameObject[] array, bool value) {
		foreach (GameObject go in array) {
			go.SetActive(value);
		}
	}

	/// <summary>
	/// Activates go and scales it to full size (show) or to zero (hide); hiding does not deactivate it.
	/// </summary>
	public static void playTween(this GameObject go, bool show, float? time = null, Action<GameObject> onEnd = null) {
		shownStates[go] = show;
		go.transform.DOKill();
		go.SetActive(true);
		go.transform.DOScale(show ? Vector3.one : Vector3.zero, time ?? tweenTime).OnComplete(() => {
			if (onEnd != null) {
				onEnd(go);
			}
		});
	}

	/// <summary>
	/// Active and not hidden by its last tween, so an object switched on while it hides is still hidden.
	/// </summary>
	static bool isShown(GameObject go) {
		bool shown;
		return go.activeSelf && (!shownStates.TryGetValue(go, out shown) || shown);
	}

	public static void setActiveTween(this GameObject go, bool value, bool force = false) {
		if (isShown(go) == value && !force) {
			return;
		}
		if (value) {
			playTween(go, true);
		}
		else {
			playTween(go, false, null, o => o.SetActive(false));
		}
	}

	public static void setVisibleTween(this GameObject go, bool value, bool force = false) {
		if (isShown(go) == value && !force) {
			return;
		}
		playTween(go, value);
	}
}
