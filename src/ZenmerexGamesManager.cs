/*
 * loadAdCodes fetches the ad-code sheet by its index and parses it into localData, and
 * isAdCodesLoading stays true until that answer arrives. showOwnAd moves DataManager's saved index
 * round the cross-promotion list and picks that game. OnGUI then draws the game as a centred
 * button that opens its store link for the platform, with a Close button below it; pressing either
 * one clears the choice.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads the ad codes and shows the game's own ad for another game of the cross-promotion list.
/// </summary>
public class ZenmerexGamesManager : CustomUnitySingletonPersistent<ZenmerexGamesManager> {
	public bool isAdCodesLoading;

	LocalDataObject.CrossPromotionSettings.GameThumb shownGame;

	public void loadAdCodes() {
		isAdCodesLoading = true;
		LocalDataManager data = CustomUnitySingletonPersistent<LocalDataManager>.Instance;
		GoogleSpreadsheetUtils.getDataFromSpreadsheet(this, LocalDataManager.adCodesSheet, data.sheetNames[LocalDataManager.adCodesSheet],
			data.spreadsheetId, data.spreadsheetPass, r => {
				GoogleSpreadsheetUtils.parseAdCodes(data.localData, r.responseString);
				isAdCodesLoading = false;
			});
	}

	public void showOwnAd() {
		List<LocalDataObject.CrossPromotionSettings.GameThumb> games = CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.crossPromotionSettings.games;
		if (games.Count == 0) {
			return;
		}
		// Wraps to the start: with three games, index 2 becomes 0.
		DataManager.Instance.crosspromotionGameIndex = (DataManager.Instance.crosspromotionGameIndex + 1) % games.Count;
		shownGame = games[DataManager.Instance.crosspromotionGameIndex];
	}

	void OnGUI() {
		if (shownGame == null) {
			return;
		}
		if (GUI.Button(new Rect(Screen.width / 2 - 150, Screen.height / 2 - 60, 300, 80), shownGame.name)) {
			UtilParking.OpenURL(shownGame.storeUrl.platformValue);
			shownGame = null;
		}
		else if (GUI.Button(new Rect(Screen.width / 2 - 75, Screen.height / 2 + 40, 150, 40), "Close")) {
			shownGame = null;
		}
	}
}
