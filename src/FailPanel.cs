/*
 * Shows the target time and a fail title when enabled, and each frame shows continue only while a
 * "video" ad is available.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;

public class FailPanel : MonoBehaviour {
	public Text timeTargetLabel;
	public Text titleLabel;
	public GameObject continueButton;

	readonly string[] titleStrings = { "You crashed!", "Time over!", "Busted!", "Cargo Dropped!" };

	void OnEnable() {
		timeTargetLabel.text = CustomUnitySingletonPersistent<LocalDataManager>.Instance.localizedText("TargetTime")
			+ " " + UtilParking.FormatSeconds(CustomUnitySingleton<GameHud>.Instance.currentLevel.timeLevel[0]);
		// GameHud sets failReasonIndex to 0 on a crash and 1 on time over, and it indexes this
		// array directly.
		titleLabel.text = titleStrings[CustomUnitySingleton<GameHud>.Instance.failReasonIndex];
	}
	
	protected void Update() {
		continueButton.SetActive(PersistentLocalSingleton<GlobalAdManager>.Instance.hasVideo("video"));
	}
}
