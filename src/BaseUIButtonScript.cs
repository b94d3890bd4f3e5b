/*
 * Calls onClickAction with this GameObject when a pointer goes down on it, and does nothing while
 * it is unset.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class BaseUIButtonScript : MonoBehaviour, IPointerDownHandler {
	public Action<GameObject> onClickAction;

	public virtual void OnPointerDown(PointerEventData eventData) {
		if (onClickAction != null) {
			onClickAction(gameObject);
		}
	}
}
