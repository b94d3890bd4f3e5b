/*
 * When the singleton wakes, it reads the bundled JSON once and keeps each top-level property's
 * name and text in order. It then asks GoogleSpreadsheetUtils for the first five sheets, and each
 * answer goes to its own parser, which fills localData. When GoogleSpreadsheetUtils signals the
 * end of loading, isDataLoaded is set and the callbacks queued by getLocalData run once, in the
 * order they arrived. localizedText reads the parsed strings for the saved language.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json.Linq;

/// <summary>
/// Fills localData from the bundled sheets (Resources/LocalData.json), one member per sheet in order.
/// </summary>
public class LocalDataManager : CustomUnitySingletonPersistent<LocalDataManager> {
	/// <summary>
	/// Index of the ad-code sheet, which ZenmerexGamesManager loads on its own; it is not one of
	/// the five parsers below.
	/// </summary>
	public const int adCodesSheet = 5;

	public string spreadsheetId = "parking-game";
	public string spreadsheetPass = "bundled";

	public LocalDataObject localData = new LocalDataObject();
	public bool isDataLoaded;
	public List<string> localDataStrings = new List<string>();
	internal List<string> sheetNames = new List<string>();

	readonly List<Action> onLoaded = new List<Action>();

	public string appNameTitle {
		get { return localData.appName; }
	}

	protected override void CustomAwake() {
		foreach (JProperty sheet in JObject.Parse(Resources.Load<TextAsset>("LocalData").text).Properties()) {
			sheetNames.Add(sheet.Name);
			localDataStrings.Add(sheet.Value.ToString());
		}

		// Parser i handles the sheet at index i, so this order must match the order of the JSON's
		// properties, and the JSON needs at least five of them.
		Action<string>[] parsers = {
			s => GoogleSpreadsheetUtils.parseGeneralSettings(localData, s),
			s => GoogleSpreadsheetUtils.parseStoreSettings(localData.storeSettings, s),
			s => GoogleSpreadsheetUtils.parseLocalPrices(ref localData.localItemsSettings.carSkinsPrices, s),
			s => GoogleSpreadsheetUtils.parseArrayDataToList(ref localData.crossPromotionSettings.games, s),
			s => GoogleSpreadsheetUtils.parseArrayDataToDictionary(localData.localizationStrings, s)
		};
		for (int i = 0; i < parsers.Length; i++) {
			// Copying to a local gives each callback its own parser; a lambda that read parsers[i]
			// would see i's final value.
			Action<string> parse = parsers[i];
			GoogleSpreadsheetUtils.getDataFromSpreadsheet(this, i, sheetNames[i], spreadsheetId, spreadsheetPass, r => parse(r.responseString));
		}

		GoogleSpreadsheetUtils.onEndLoadData(this, r => {
			isDataLoaded = true;
			foreach (Action callback in onLoaded) {
				callback();
			}
			onLoaded.Clear();
		});
	}

	public void getLocalData(Action callback) {
		if (isDataLoaded) {
			callback();
		}
		else {
			onLoaded.Add(callback);
		}
	}

	public string localizedText(string key, bool upper = false) {
		Dictionary<string, string> texts;
		string text;
		// If the language or the key is missing, the key itself is returned; for example, a
		// missing key "play" with upper set gives "PLAY".
		if (!localData.localizationStrings.TryGetValue(CustomUnitySingletonPersistent<BaseDataManager>.Instance.persistentObject.currentLanguage, out texts) ||
			!texts.TryGetValue(key, out text)) {
			text = key;
		}
		return upper ? text.ToUpper() : text;
	}
}
