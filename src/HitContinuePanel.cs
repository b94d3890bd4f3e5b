using UnityEngine;

/// <summary>
/// Each frame shows the ads button only while GlobalAdManager reports a "video" ad available.
/// </summary>
public class HitContinuePanel : MonoBehaviour {

	readonly string[] titleStrings = { "CRASHED", "Time over", "Busted", "Cargo Dropped" };

	public GameObject adsButton;

	void OnEnable() {
	}

	void Update () {
		adsButton.SetActive(PersistentLocalSingleton<GlobalAdManager>.Instance.hasVideo("video"));
	}
}
