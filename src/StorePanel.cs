/*
 * Builds the diamond store once local data is ready. Row 0 is a free video reward, and each later
 * row is a pack whose price comes from the in-app product, or from the pack's default price plus "
 * $" when there is none. Each frame, Update switches row 0 between its video and waiting looks and
 * shows a minutes:seconds countdown while a cooldown runs. Every third video started here begins a
 * 600-second cooldown, held in plain fields that are not saved.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class StorePanel : MonoBehaviour {
	/// <summary>
	/// Number of videos started before a cooldown begins.
	/// </summary>
	private const int BATCH_SIZE = 3;
	/// <summary>
	/// Cooldown length in seconds, added to getTime.
	/// </summary>
	private const int DELAY_TIME = 600;

	public UIDynamicTable buttonsDiamondsTable;
    public GameObject removeAdsLabel;

    /// <summary>
    /// Counts videos started since the last cooldown and goes back to 0 when it reaches BATCH_SIZE.
    /// </summary>
    int videoAdIndex;
	/// <summary>
	/// Unix time in seconds at which the cooldown ends; its starting 0 is far below getTime, so
	/// there is no cooldown at first.
	/// </summary>
	int cooldownEndTime;
    DateTime epochStart = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	void Start() {
		// Building waits for getLocalData's callback, because the rows depend on store settings.
		CustomUnitySingletonPersistent<LocalDataManager>.Instance.getLocalData(initialize);
	}

	void initialize() {
		// One row more than there are packs, for the video row at index 0; with 4 packs the table
		// holds 5 rows, and row i uses pack i - 1.
		buttonsDiamondsTable.number = CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.storeSettings.diamondPacks.Length + 1;
		buttonsDiamondsTable.refresh();
		for (int i = 0; i < buttonsDiamondsTable.elementsList.Count; i++) {
			if (i == 0) {
				buttonsDiamondsTable.elementsList[0].GetComponent<ItemButtonStore>().setButton(
					CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.storeSettings.videoAdsRewardDiamonds + "x", 
					"FREE", 0, true);
			}
			else {
				UM_InAppProduct item = SA_Singleton<UM_InAppPurchaseManager>.Instance.GetProductById(CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.storeSettings.diamondsPacksName(i - 1));
				if (item != null) {
					print("Item " + CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.storeSettings.diamondsPacksName(i - 1) + " price: " + item.LocalizedPrice + " / " + item.ActualPrice + " / " + item.CurrencyCode);
				}
				// The fallback applies when the product is missing or has no localized price; a
				// default price of 0.99 shows as "0.99 $".
				string iapPrice = item != null && !string.IsNullOrEmpty(item.LocalizedPrice) ? item.LocalizedPrice : 
					CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.storeSettings.diamondPacks[i - 1].defaultPrice + " $";
                buttonsDiamondsTable.elementsList[i].GetComponent<ItemButtonStore>().setButton(
					CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.storeSettings.diamondPacks[i - 1].value + "x",
					iapPrice, i, false);
			}
			int index = i;
			// index copies i so each button reports its own row.
			buttonsDiamondsTable.elementsList[i].GetComponent<Button>().onClick.AddListener(() => {
				clickDiamondButton(index);
			});
		}
	}

	void Update() {
		// A video counts as available only when the ad manager has one and the cooldown has ended.
		bool hasVideoAds = PersistentLocalSingleton<GlobalAdManager>.Instance.hasVideo("rewardedVideo") && cooldownEndTime < getTime;
		buttonsDiamondsTable.elementsList[0].GetComponent<ItemButtonStore>().bottomText.SetActive(!hasVideoAds);
		buttonsDiamondsTable.elementsList[0].GetComponent<ItemButtonStore>().videoText.SetActive(hasVideoAds);
		buttonsDiamondsTable.elementsList[0].GetComponent<ItemButtonStore>().icon.index = hasVideoAds ? 1 : 0;
		// With 125 seconds left, t is 2 minutes and 5 seconds, and the label reads WAIT FOR:
		// 02:05.
		if (cooldownEndTime >= getTime) {
			TimeSpan t = TimeSpan.FromSeconds(cooldownEndTime - getTime);
            buttonsDiamondsTable.elementsList[0].GetComponent<ItemButtonStore>().localPriceLabel.text = "WAIT FOR: " + string.Format("{0:D2}:{1:D2}",
                    t.Minutes,
                    t.Seconds);
		}
		else {
            buttonsDiamondsTable.elementsList[0].GetComponent<ItemButtonStore>().localPriceLabel.text = CustomUnitySingletonPersistent<LocalDataManager>.Instance.localizedText("WatchVideo", true);
        }
        // Once analyticsUserType is true the remove-ads label is hidden, and nothing here shows it
        // again.
        if (DataManager.Instance.persistentObject.analyticsUserType) {
			removeAdsLabel.SetActive(false);
		}
    }

	public void clickDiamondButton(int index) {
		if (index == 0) {
			if (PersistentLocalSingleton<GlobalAdManager>.Instance.hasVideo("rewardedVideo") && cooldownEndTime < getTime) {
				PersistentLocalSingleton<GlobalAdManager>.Instance.showVideoAds(() => {
					print("Receive reward!");
					DataManager.Instance.persistentObject.diamonds += 
						CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.storeSettings.videoAdsRewardDiamonds;
				}, "rewardedVideo");
				// The count rises as soon as showVideoAds returns, whether or not the reward
				// callback runs; the third start sets the end 600 seconds ahead and resets the
				// count.
				if (++videoAdIndex >= BATCH_SIZE) {
					cooldownEndTime = getTime + DELAY_TIME;
					videoAdIndex = 0;
				}
			}
		}
		else {
			// Pack rows pass their pack index and diamond value on to the store manager, so row 3
			// buys pack 2.
			PersistentLocalSingleton<StoreManager>.Instance.buyDiamondPack(index - 1, CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.storeSettings.diamondPacks[index - 1].value);
		}
	}

	/// <summary>
	/// Whole seconds since the Unix epoch, with the int cast dropping any fraction.
	/// </summary>
	int getTime {
		get { return (int)(DateTime.UtcNow - epochStart).TotalSeconds; }
	}

	public void resetTransactions() {
        SA_Singleton<UM_InAppPurchaseManager>.Instance.RestorePurchases();
    }
}
