/*
 * On each enable, turns the UI audio listener on, makes the menu panel the base panel, and calls
 * showOwnAd in every session except the first.
 */
using UnityEngine;

public class Titlescreen : MonoBehaviour {
	public GameObject menuPanel;

	void OnEnable() {
		CustomUnitySingleton<UserInterface>.Instance.audioListener.enabled = true;
		CustomUnitySingleton<UserInterface>.Instance.setPanelEnabled();
		CustomUnitySingleton<UserInterface>.Instance.setBasePanel(menuPanel);
		if (!DataManager.Instance.persistentObject.isFirstSession) {
			CustomUnitySingletonPersistent<ZenmerexGamesManager>.Instance.showOwnAd();
		}
	}
}
