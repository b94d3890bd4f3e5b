using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using DG.Tweening;

public static class Utils {
	const float tweenTime = 0.25f;

	/// <summary>
	/// The visibility last asked of setVisibleTween, by object.
	/// </summary>
	static readonly Dictionary<GameObject, bool> visibleTweens = new Dictionary<GameObject, bool>();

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
		go.transform.DOKill();
		go.SetActive(true);
		go.transform.DOScale(show ? Vector3.one : Vector3.zero, time ?? tweenTime).OnComplete(() => {
			if (onEnd != null) {
				onEnd(go);
			}
		});
	}

	public static void setActiveTween(this GameObject go, bool value, bool force = false) {
		if (go.activeSelf == value && !force) {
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
		bool asked;
		bool visible = go.activeSelf && (!visibleTweens.TryGetValue(go, out asked) || asked);
		if (visible == value && !force) {
			return;
		}
		visibleTweens[go] = value;
		playTween(go, value);
	}
}
