/*
 * Sets up one pack tile with the localized "Pack" word plus a two-digit number, locked or free
 * decoration, and a click that reports the pack index once earlier listeners are cleared.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class PackButton : MonoBehaviour {
	public Text title;
	public GameObject[] locked;
	public GameObject[] free;

	public void setButton(int index, bool isFree, Action<int> clickAction) {
		title.text = CustomUnitySingletonPersistent<LocalDataManager>.Instance.localizedText("Pack", false) + " " + 
				(index + 1).ToString("00");
		Utils.SetActive(locked, !isFree);
		Utils.SetActive(free, isFree);
		GetComponent<Button>().onClick.RemoveAllListeners();
		GetComponent<Button>().onClick.AddListener(() => {
			clickAction(index);
		});
	}
}
