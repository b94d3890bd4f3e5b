// Stand-in for the in-app billing plug-in (SA_Singleton, UM_InAppPurchaseManager, UM_InAppProduct).
// The store is never reached: no product has a price, and every purchase fails.
using System;
using UnityEngine;

public abstract class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour {
	static T instance;

	public static T Instance {
		get {
			if (instance == null) instance = FindObjectOfType<T>();
			if (instance == null) {
				var go = new GameObject(typeof(T).Name);
				DontDestroyOnLoad(go);
				instance = go.AddComponent<T>();
			}
			return instance;
		}
	}
}

public class UM_InAppProduct {
	public string LocalizedPrice, CurrencyCode;
	public float ActualPrice;
}

public class UM_InAppPurchaseManager : SA_Singleton<UM_InAppPurchaseManager> {
	public UM_InAppProduct GetProductById(string id) { return null; }

	/// <summary>Answers on a later frame, always unpaid.</summary>
	public virtual void Purchase(string productId, Action<bool> onResult) {
		Debug.Log("Billing: " + productId + " could not be bought");
		EngineHost.runLater(() => onResult(false));
	}

	public void RestorePurchases() { Debug.Log("Billing: nothing to restore"); }
}
