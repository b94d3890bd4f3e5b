/*
 * Turns sheet data, delivered as JSON arrays of row objects, into game settings, and supplies
 * those JSON strings from a persistent cache or a bundled copy. Every parser wraps the array in an
 * object, fills a ContainerDataCollection with Json.NET and maps each row onto its target. Any
 * exception is caught and logged only in debug builds, so callers get no error signal.
 * getDataFromSpreadsheet serves cached strings in play mode. loadDataFromWWW fetches one sheet
 * with a timeout and refreshes the cache. onEndLoad waits for every request in the shared
 * loadQueue to finish, then loads ad codes and calls back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;



	public static class GoogleSpreadsheetUtils 
	{
		/// <summary>
		/// Outcome passed to each endAction: a status and the sheet text. The text is empty unless
		/// a fetch succeeded or a fallback string was found.
		/// </summary>
		public class GetDataResult
		{
			public EndStatus status;
			public string responseString = string.Empty;
			public enum EndStatus{SUCCESS, ERROR}
		}

		/// <summary>
		/// One sheet row. Every column defaults to an empty string, so a property missing from the
		/// row's JSON reads as "" rather than null.
		/// </summary>
		public class ContainerData 
		{ 
			public string key = string.Empty; 
			public string value = string.Empty; 
			public string value1 = string.Empty; 
			public string value2 = string.Empty; 
            public string value3 = string.Empty;
            public string name = string.Empty;
            public string thumb = string.Empty;
            public string googlePlay = string.Empty;
            public string iTunes = string.Empty;
        }
		
		[Serializable]
		public class ContainerDataCollection 
		{ 
			public ContainerData[] container = new ContainerData[]{}; 
            public Dictionary<string, string>[] dictionary = new Dictionary<string, string>[] { };
        }

		/// <summary>
		/// Not read anywhere.
		/// </summary>
		private const bool SKIP_LOAD_FROM_WEB = true;		
		/// <summary>
		/// Base address for the request built in getDataFromSpreadsheet; the sheet id, worksheet
		/// and password follow as query parameters.
		/// </summary>
		private const string webServiceUrl = "https://script.google.com/macros/s/YOUR_SCRIPT_ID/exec";

		/// <summary>
		/// Requests started by loadDataFromWWW; onEndLoad waits on them and removes each one once
		/// it has finished. The list is static, so every caller shares it.
		/// </summary>
		public static readonly List<WWW> loadQueue = new List<WWW>();

        /// <summary>
        /// Seconds loadDataFromWWW waits before giving up on a request.
        /// </summary>
        private static float maxWaitTime = 20;
		
		

		/// <summary>
		/// Fills result and returns true only for a finished request with no error text whose body
		/// neither begins with an HTML doctype nor equals the JSON string "Incorrect Password.". On
		/// failure responseString keeps its previous value. elapsedTime is used only in the log.
		/// </summary>
		private static bool checkLoadedWWW(GetDataResult result, WWW www, float elapsedTime)
		{
			if (!www.isDone || !String.IsNullOrEmpty(www.error) || www.text.IndexOf("<!DOCTYPE html>", StringComparison.Ordinal) == 0) {
				result.status = GetDataResult.EndStatus.ERROR;
				if(Debug.isDebugBuild)
					Debug.Log("Connection error after" + elapsedTime + "seconds: " + www.error);
			} else if (www.text == "\"Incorrect Password.\"") {
				result.status = GetDataResult.EndStatus.ERROR;
				if(Debug.isDebugBuild)
					Debug.Log("Connection error: Incorrect Password.");
			} else {
				result.status = GetDataResult.EndStatus.SUCCESS;
				result.responseString = www.text;
			}

			return result.status == GetDataResult.EndStatus.SUCCESS;
		}

		public static void parseGeneralSettings(System.Object mObject, string arrayData)
		{
			if(!string.IsNullOrEmpty (arrayData)) {
				try
				{
					// Example: [{"key":"speed","value":"5"}] becomes {"container":[...]} and leads
					// to Utils.SetField(mObject, "speed", "5"). Rows are applied in order, so
					// fields set before a failing row keep their new values.
					arrayData = "{\"container\":" + arrayData + "}";
					ContainerDataCollection tmp = new ContainerDataCollection();
					JsonConvert.PopulateObject(arrayData, tmp);
					foreach(ContainerData data in tmp.container)
					{
						Utils.SetField(mObject, data.key, data.value);
					}
				}
				catch(Exception e){
                    if (Debug.isDebugBuild)
                        Debug.Log ("Data error: could not parse retrieved data as json. " + e.Message);
				}
			}
			else
            {
                if (Debug.isDebugBuild)
                    Debug.Log ("Null string data");
			}
		}

		public static void parseAdCodes(System.Object mObject, string arrayData)
		{
			if(!string.IsNullOrEmpty (arrayData)) {
				try
				{
					arrayData = "{\"container\":" + arrayData + "}";
					ContainerDataCollection tmp = new ContainerDataCollection();
					JsonConvert.PopulateObject(arrayData, tmp);
					foreach(ContainerData data in tmp.container)
					{
						// Each row's googlePlay and iTunes columns become one PlatformValues, set
						// on the field named by key; the value columns are ignored here. When
						// mObject is the local data object, keys such as adMobInterstitial and
						// adMobBanner supply the ad unit IDs that AdMobCustomManager reads.
						Utils.SetField(mObject, data.key, new LocalDataObject.PlatformValues() {googlePlay = data.googlePlay, iTunes = data.iTunes});
					}
				}
				catch(Exception e){
                    if (Debug.isDebugBuild)
                        Debug.Log ("Data error: could not parse retrieved data as json. " + e.Message);
				}
			}
			else
            {
                if (Debug.isDebugBuild)
                    Debug.Log ("Null string data");
			}
		}

        public static void parseStoreSettings(LocalDataObject.StoreSettings storeSettings, string arrayData)
        {
            if (!string.IsNullOrEmpty(arrayData))
            {
                try
                {
                    arrayData = "{\"container\":" + arrayData + "}";
                    ContainerDataCollection tmp = new ContainerDataCollection();
                    JsonConvert.PopulateObject(arrayData, tmp);
                    List<LocalDataObject.StoreSettings.GameCurrency> diamondPacks = new List<LocalDataObject.StoreSettings.GameCurrency>();
                    List<LocalDataObject.StoreSettings.GameCurrency> coinPacks = new List<LocalDataObject.StoreSettings.GameCurrency>();

                    // Rows keyed diamondPacks or coinPacks become GameCurrency entries built from
                    // value1, value2 and value3. Any other key sets that field on storeSettings
                    // from value1, not from value.
                    for (int i = 0; i < tmp.container.Length; i++)
                    {
                        if(tmp.container[i].key == "diamondPacks")
                        {
                            // Prices are read with a dot decimal on any device. An empty cell throws,
                            // which aborts the whole sheet into the catch.
                            diamondPacks.Add(new LocalDataObject.StoreSettings.GameCurrency { skuIndex = int.Parse(tmp.container[i].value1), value = int.Parse(tmp.container[i].value2), defaultPrice = float.Parse(tmp.container[i].value3, System.Globalization.CultureInfo.InvariantCulture) });
                        }
                        else if (tmp.container[i].key == "coinPacks")
                        {
                            // Example:
                            // {"key":"coinPacks","value1":"2","value2":"500","value3":"0.99"} adds
                            // skuIndex 2, value 500 and defaultPrice 0.99. Packs keep the sheet's
                            // row order.
                            coinPacks.Add(new LocalDataObject.StoreSettings.GameCurrency { skuIndex = int.Parse(tmp.container[i].value1), value = int.Parse(tmp.container[i].value2), defaultPrice = float.Parse(tmp.container[i].value3, System.Globalization.CultureInfo.InvariantCulture) });
                        }
                        else
                        {

                            Utils.SetField(storeSettings, tmp.container[i].key, tmp.container[i].value1);
                        }
                    }

                    // Both pack arrays are replaced only after the loop ends. A bad row therefore
                    // keeps the old packs, while plain fields set before it stay changed. A sheet
                    // with no pack rows leaves both arrays empty.
                    storeSettings.diamondPacks = diamondPacks.ToArray();
                    storeSettings.coinPacks = coinPacks.ToArray();
                }
                catch (Exception e)
                {
                    if (Debug.isDebugBuild)
                        Debug.Log("Data error: could not parse retrieved data as json. " + e.Message);
                }
            }
            else
            {
                if (Debug.isDebugBuild)
                    Debug.Log("Null string data");
            }
        }

        public static void parseLocalPrices(ref LocalDataObject.LocalItemsSettings.ItemPrices[] array, string arrayData)
        {
            if (!string.IsNullOrEmpty(arrayData))
            {
                try
                {
                    arrayData = "{\"container\":" + arrayData + "}";
                    ContainerDataCollection tmp = new ContainerDataCollection();
                    JsonConvert.PopulateObject(arrayData, tmp);

                    // Filled apart and handed over only after every row parses, so a bad row
                    // leaves the caller's array as it was.
                    var parsed = new LocalDataObject.LocalItemsSettings.ItemPrices[tmp.container.Length];

                    for (int i = 0; i < tmp.container.Length; i++)
                    {
                        // Example: {"key":"sword","value1":"100","value2":"3"} gives the name
                        // sword, 100 coins and 3 diamonds.
                        parsed[i]= new LocalDataObject.LocalItemsSettings.ItemPrices
                        {
                            name = tmp.container[i].key,
                            priceCoins = int.Parse(tmp.container[i].value1),
                            priceDiamonds = int.Parse(tmp.container[i].value2)
                        };
                    }
                    array = parsed;
                }
                catch (Exception e)
                {
                    if (Debug.isDebugBuild)
                    {
                        Debug.Log("Data error: could not parse retrieved data as json. " + e.Message);
                    }
                }
            }
            else if(Debug.isDebugBuild)
            {
                Debug.Log("Null string data");
            }
        }

        public static void parseArrayDataToList(ref List<LocalDataObject.CrossPromotionSettings.GameThumb> array, string arrayData)
        {
            if (!string.IsNullOrEmpty(arrayData))
            {
                try
                {
                    arrayData = "{\"container\":" + arrayData + "}";
                    ContainerDataCollection tmp = new ContainerDataCollection();
                    JsonConvert.PopulateObject(arrayData, tmp);
                    // The caller's list is replaced before any row is read. An exception in the
                    // loop leaves it holding only the rows added so far, while a JSON error above
                    // leaves it untouched.
                    array = new List<LocalDataObject.CrossPromotionSettings.GameThumb>();

                    for (int i = 0; i < tmp.container.Length; i++)
                    {
                        // Skips rows with no name and the row whose name equals this app's
                        // appName.
                        if (!string.IsNullOrEmpty(tmp.container[i].name) && !tmp.container[i].name.Equals(CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.appName))
                        {
                            array.Add(new LocalDataObject.CrossPromotionSettings.GameThumb(tmp.container[i].name, tmp.container[i].thumb, tmp.container[i].googlePlay, tmp.container[i].iTunes));
                        }
                    }

                }
                catch (Exception e)
                {
                    if (Debug.isDebugBuild)
                        Debug.Log("Data error: could not parse retrieved data as json. " + e.Message);
                }
            }
            else
            {
                if (Debug.isDebugBuild)
                    Debug.Log("Null string data");
            }

        }

        /// <summary>
        /// Reads a table whose first row holds column names. Each later row's Key cell becomes the
        /// inner key under every other column. Example:
        /// [{"Key":"Key","en":"en"},{"Key":"hello","en":"Hello"}] gives dictionary["en"]["hello"] =
        /// "Hello".
        /// </summary>
        public static void parseArrayDataToDictionary(Dictionary<string, Dictionary<string, string>> dictionary, string arrayData)
        {
            if (!string.IsNullOrEmpty(arrayData))
            {
                try
                {
                    arrayData = "{\"dictionary\":" + arrayData + "}";
                    ContainerDataCollection tmp = new ContainerDataCollection();
                    JsonConvert.PopulateObject(arrayData, tmp);

                    for (int i = 0; i < tmp.dictionary.Length; i++)
                    {
                        Dictionary<string, string> dicTmp = tmp.dictionary[i];

                        // The first row only creates inner dictionaries, including one for the Key
                        // column that is never filled. Existing inner dictionaries are kept, so
                        // repeated calls merge into them.
                        if (i == 0)
                        {
                            foreach (string key in dicTmp.Keys)
                            {
                                if (!dictionary.ContainsKey(key))
                                    dictionary[key] = new Dictionary<string, string>();
                            }
                        }
                        else
                        {
                            foreach (string key in dicTmp.Keys)
                            {
                                // A later row with a column absent from the first row, or with no
                                // Key cell, throws; rows before it stay applied. A repeated key
                                // overwrites the earlier value.
                                if (key != "Key")
                                    dictionary[key][dicTmp["Key"]] = dicTmp[key];

                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    if (Debug.isDebugBuild)
                        Debug.Log("Data error: could not parse retrieved data as json. " + e.Message);
                }
            }
            else
            {
                if (Debug.isDebugBuild)
                    Debug.Log("Null string data");
            }
        }

        /// <summary>
        /// indexString picks which cached sheet string to use. While playing no request is made:
        /// the persistent cache is used when it holds that index, else the bundled local copy, else
        /// an empty string, and success is always reported.
        /// </summary>
        public static void getDataFromSpreadsheet(MonoBehaviour monoBehaviour, int indexString, string worksheetName, string spreadsheetId, string spreadsheetPass, Action<GetDataResult> endAction)
        {
            GetDataResult result = new GetDataResult();
            // A missing id, password or worksheet ends at once with ERROR and an empty
            // responseString; endAction runs before this method returns.
            if (string.IsNullOrEmpty(spreadsheetId) || string.IsNullOrEmpty(spreadsheetPass) || string.IsNullOrEmpty(worksheetName))
            {
                Debug.Log("Some");
                result.status = GetDataResult.EndStatus.ERROR;
                endAction(result);
            }
            else
            {
                // Only the branch outside play mode uses this string.
                string connString = webServiceUrl + "?ssid=" + spreadsheetId +
                    "&sheet=" + worksheetName +
                    "&pass=" + spreadsheetPass +
                    "&action=GetData";
                if (Application.isPlaying)
                {
                    result.status = GetDataResult.EndStatus.SUCCESS;
                    // An index is used only if the list is long enough. A null persistent list
                    // falls through to the bundled strings.
                    if (CustomUnitySingletonPersistent<BaseDataManager>.Instance.persistentObject.localDataStrings != null && CustomUnitySingletonPersistent<BaseDataManager>.Instance.persistentObject.localDataStrings.Count > indexString)
                    {
                        result.responseString = CustomUnitySingletonPersistent<BaseDataManager>.Instance.persistentObject.localDataStrings[indexString];
                    }
                    else {
                        result.responseString = indexString < CustomUnitySingletonPersistent<LocalDataManager>.Instance.localDataStrings.Count ? CustomUnitySingletonPersistent<LocalDataManager>.Instance.localDataStrings[indexString] : string.Empty;
                    }
                    endAction(result);
                }
                else
                {
                    // Outside play mode the built request goes to loadDataFromWWWonEditor; this
                    // branch does not call endAction itself.
                    loadDataFromWWWonEditor(monoBehaviour, indexString, connString, result, endAction);
                }
            }

        }

        static void loadDataFromWWWonEditor(MonoBehaviour monoBehaviour, int indexString, string connectionString, GetDataResult result, Action<GetDataResult> endAction)
        {

        }

        /// <summary>
        /// Coroutine that fetches one sheet. endAction runs once at the end whatever happened. On
        /// failure the status stays ERROR, but responseString may still carry a cached or bundled
        /// copy.
        /// </summary>
        static IEnumerator loadDataFromWWW(int indexString, string connectionString, GetDataResult result, Action<GetDataResult> endAction)
        {
            float elapsedTime = 0;
            WWW www = new WWW(connectionString);
            // Queued before the wait so that onEndLoad sees the request while it is still running.
            loadQueue.Add(www);
            while (!www.isDone)
            {
                elapsedTime += Time.deltaTime;
                // With maxWaitTime at 20 and 60 frames per second, this is about 1200 frames.
                // After a timeout the request stays in loadQueue.
                if (elapsedTime >= maxWaitTime)
                {
                    Debug.Log("Max wait time reached, connection aborted.");
                    result.status = GetDataResult.EndStatus.ERROR;
                    break;          
                }
                yield return null;
            }

            // After a timeout the request is unfinished, so this check also reports ERROR.
            if (checkLoadedWWW(result, www, elapsedTime))
            {
                // Only successful text is written to the persistent cache at indexString, where
                // later play-mode reads find it.
                Utils.AddAt(CustomUnitySingletonPersistent<BaseDataManager>.Instance.persistentObject.localDataStrings, indexString, result.responseString);
            }
            else if (CustomUnitySingletonPersistent<BaseDataManager>.Instance.persistentObject.localDataStrings != null && CustomUnitySingletonPersistent<BaseDataManager>.Instance.persistentObject.localDataStrings.Count > indexString)
            {

                // Failure falls back in the same order as the play-mode path: persistent cache,
                // then bundled strings, then an empty string.
                result.responseString = CustomUnitySingletonPersistent<BaseDataManager>.Instance.persistentObject.localDataStrings[indexString];
            }
            else
            {
                result.responseString = indexString < CustomUnitySingletonPersistent<LocalDataManager>.Instance.localDataStrings.Count ? CustomUnitySingletonPersistent<LocalDataManager>.Instance.localDataStrings[indexString] : string.Empty;
            }

            endAction(result);
        }

        /// <summary>
        /// In play mode the wait runs as a coroutine on monoBehaviour, so that object must stay
        /// active until endAction fires. Outside play mode the call goes to onEndLoadEditor.
        /// </summary>
        public static void onEndLoadData(MonoBehaviour monoBehaviour, Action<GetDataResult> endAction)
        {
            if (Application.isPlaying)
            {
                monoBehaviour.StartCoroutine(onEndLoad(endAction));
            }
            else
            {
                onEndLoadEditor(endAction);
            }

        }

        static void onEndLoadEditor(Action<GetDataResult> endAction)
        {

        }

        /// <summary>
        /// The returned status is whatever checkLoadedWWW last wrote. Example: with the queue [A
        /// failed, B ok], the reverse scan removes B, then A, and yields; the next pass finds the
        /// queue empty, so the status stays ERROR. If the queue is empty from the start, the status
        /// keeps its default, SUCCESS.
        /// </summary>
        static IEnumerator onEndLoad(Action<GetDataResult> endAction)
        {
            GetDataResult result = new GetDataResult();

            bool isLoading = true;
            while (isLoading)
            {
                isLoading = false;
                // Scans from the end so that RemoveAt keeps the earlier indices valid. An
                // unfinished request stops the pass. A failed request is removed and forces
                // another pass at least one frame later.
                for (int i = loadQueue.Count - 1; i >= 0; i--)
                {
                    if (!loadQueue[i].isDone)
                    {
                        isLoading = true;
                        break;
                    }
                    else
                    {
                        if (!checkLoadedWWW(result, loadQueue[i], 0))
                        {
                            loadQueue.RemoveAt(i);
                            isLoading = true;
                            break;
                        }
                        else
                        {
                            loadQueue.RemoveAt(i);
                        }
                    }

                }
                yield return null;
            }


            // Runs only after the queue is empty; endAction then waits until isAdCodesLoading
            // turns false.
            CustomUnitySingletonPersistent<ZenmerexGamesManager>.Instance.loadAdCodes();

            while (CustomUnitySingletonPersistent<ZenmerexGamesManager>.Instance.isAdCodesLoading)
            {
                yield return null;
            }

            endAction(result);
        }

	}
