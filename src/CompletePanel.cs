/*
 * Fills the level-complete panel each time it is enabled, reading the finished level, elapsed time
 * and stars from GameHud and the level and reward data from DataManager. A normal level shows
 * target and achieved times and star tweens. The last level hides continue and shows end-of-game
 * text instead.
 */
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;

public class CompletePanel : BaseUIButtonScript {

	public GameObject continueButton;
	public Text timeMissionLabel;
	public Text timeTargetLabel;
	public Text rewardLabel;
	public GameObject rewardObject;

	public GameObject[] tweenStars;

	void OnEnable() {
		if (CustomUnitySingleton<GameHud>.Instance.currentLevel == null)
			return;
		
		if (!DataManager.Instance.isLastLevel) {
			timeTargetLabel.text = CustomUnitySingletonPersistent<LocalDataManager>.Instance.localizedText("TargetTime")
				+ " " + UtilParking.FormatSeconds(CustomUnitySingleton<GameHud>.Instance.currentLevel.timeLevel[0]);
			timeMissionLabel.text = CustomUnitySingletonPersistent<LocalDataManager>.Instance.localizedText("MissionTime")
				+ " " + UtilParking.FormatSeconds(CustomUnitySingleton<GameHud>.Instance.levelTime);
			for (int i = 0; i < tweenStars.Length; i++) {
				tweenStars[i].transform.localScale = Vector3.zero;
				// Stars are scaled to zero first so each shown one grows from nothing; with
				// finalStars 2 and three stars, indices 0 and 1 show and index 2 stays hidden.
				Utils.setActiveTween(tweenStars[i], (i < CustomUnitySingleton<GameHud>.Instance.finalStars), true);
			}
		}
		continueButton.SetActive(!DataManager.Instance.isLastLevel);
		if(DataManager.Instance.isLastLevel) {
			timeTargetLabel.text = "Congratulation, you finished the game!";
			timeMissionLabel.text = "Check out out other games!";
		}

		// The reward flag and label are read before levelCompleteReward is called below, so they
		// reflect the state when the panel opened.
		rewardObject.SetActive(!DataManager.Instance.persistentObject.isRewardChecked[DataManager.Instance.currentLevelNormal]);
		rewardLabel.text = CustomUnitySingletonPersistent<LocalDataManager>.Instance.localizedText("Reward")
			+ " " + DataManager.Instance.rewardValues[DataManager.Instance.currentPack];
		DataManager.Instance.levelCompleteReward();
	}
}
