/*
 * Copies the persistent diamond count into the coins label every frame, but only once local data
 * has loaded.
 */
using UnityEngine;
using UnityEngine.UI;

public class CurrencyPanel : MonoBehaviour {

	public  Text coinsLabel;

	void Update () {
		if (LocalDataManager.Instance.isDataLoaded) {
			coinsLabel.text = DataManager.Instance.persistentObject.diamonds.ToString();
		}
	}
}
