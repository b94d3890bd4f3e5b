// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAd, its settings and UM_AdManager): an
// interstitial loads on a later frame when its unit id is set; banners only print.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GoogleMobileAd {
	public static event Action OnInterstitialLoaded, OnInterstitialFailedLoading, OnInterstitialClosed;

	public static void Init() { }

	public static void LoadInterstitialAd() {
		var settings = GoogleMobileAdSettings.Instance;
		var unitId = Application.platform == RuntimePlatform.IPhonePlayer ? settings.IOS_InterstisialsUnitId : settings.Android_InterstisialsUnitId;
		EngineHost.runLater(() => {
			var answer = string.IsNullOrEmpty(unitId) ? OnInterstitialFailedLoading : OnInterstitialLoaded;
			if (answer != null) answer();
		});
	}

	/// <summary>The player sees the ad and closes it on the next frame.</summary>
	internal static void showInterstitial() {
		Console.WriteLine("[interstitial ad shows]");
		EngineHost.runLater(() => { if (OnInterstitialClosed != null) OnInterstitialClosed(); });
	}

	internal static void reset() { OnInterstitialLoaded = OnInterstitialFailedLoading = OnInterstitialClosed = null; }
}

public class GoogleMobileAdSettings {
	public static readonly GoogleMobileAdSettings Instance = new GoogleMobileAdSettings();
	public string IOS_InterstisialsUnitId, IOS_BannersUnitId, Android_InterstisialsUnitId, Android_BannersUnitId;
	public List<GADTestDevice> testDevices = new List<GADTestDevice>();
}

public class GADTestDevice {
	public string Name, ID;
}

public static class UM_AdManager {
	static int lastBannerId;

	public static void LoadInterstitialAd() { GoogleMobileAd.LoadInterstitialAd(); }
	public static void ShowInterstitialAd() { GoogleMobileAd.showInterstitial(); }
	public static int CreateAdBanner(TextAnchor anchor) {
		Console.WriteLine("[banner ad at " + anchor + "]");
		return ++lastBannerId;
	}
	public static void ShowBanner(int id) { }
	public static void DestroyBanner(int id) { }
}
