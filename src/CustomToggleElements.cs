/*
 * Setting value shows onElements and hides offElements when true, and the reverse when false.
 */
using UnityEngine;

public class CustomToggleElements : MonoBehaviour {
	public GameObject[] onElements;
	public GameObject[] offElements;

	bool _value;
	public bool value {
		get { return _value; }
		set {
			_value = value;
			Utils.SetActive(onElements, value);
			Utils.SetActive(offElements, !value);
		}
	}
}
