/*
 * Replaces the base pointer-down handling with an empty handler that does not call the base.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class RepairBtn : BaseUIButtonScript
{
	
	public override void OnPointerDown(PointerEventData eventData)
	{
	}
}
