/*
 * Buys a diamond pack by its product id; on success it adds the diamonds and notifies DataManager,
 * otherwise it spawns the purchase-failed prefab.
 */
using UnityEngine;

public class StoreManager : PersistentLocalSingleton<StoreManager> {
	public GameObject purchaseFailedPrefab;

	/// <summary>
	/// The caller supplies amount; it is not read from the pack's value.
	/// </summary>
	public void buyDiamondPack(int pack, int amount) {
		SA_Singleton<UM_InAppPurchaseManager>.Instance.Purchase(
			CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.storeSettings.diamondsPacksName(pack), success => {
				if (success) {
					DataManager.Instance.persistentObject.diamonds += amount;
					DataManager.Instance.onPurchase();
				}
				else {
					Instantiate(purchaseFailedPrefab).SetActive(true);
				}
			});
	}
}
