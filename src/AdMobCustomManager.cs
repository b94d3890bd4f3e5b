/*
 * Serves banners and interstitials through the Google Mobile Ad plugin behind the shared
 * ad-provider interface; videos are never reported available. CustomStart subscribes to the
 * interstitial events, copies the per-store ad unit IDs from the local data into the plugin
 * settings, replaces the test-device list, then initializes the plugin and requests the first
 * interstitial. The load event sets the flag that hasInterstitial reports. showInterstitial clears
 * that flag and stores the close callback; the close event then requests the next ad and fires the
 * callback once. Only one banner ID is tracked, so showBanner always destroys the previous banner
 * first.
 */
using System;
using UnityEngine;
using System.Linq;

public class AdMobCustomManager : PersistentLocalSingleton<AdMobCustomManager> , AdProviderInterface
{
	/// <summary>
	/// ID of the last banner created, which hideBanner destroys. It is 0 until the first banner
	/// exists.
	/// </summary>
	private int bannerId = 0;
	/// <summary>
	/// Set by the loaded event and cleared in showInterstitial, so a loaded ad is reported until it
	/// is shown and stays unreported until the next load finishes.
	/// </summary>
	private bool isInterstitialLoaded = false;
	/// <summary>
	/// Close callback for the interstitial being shown; it is cleared after it runs, so it fires at
	/// most once.
	/// </summary>
	private System.Action onCloseInterstitial;
	protected override void CustomStart ()
	{
		// Handlers are attached before Init and the first load request, so the first loaded or
		// failed event is handled.
		GoogleMobileAd.OnInterstitialLoaded += HandleOnInterstitialLoaded;
		GoogleMobileAd.OnInterstitialFailedLoading += HandleOnInterstitialLoadFail;
		GoogleMobileAd.OnInterstitialClosed += HandleOnInterstitialClosed;
		
		// Logs the resolved ad codes; a missing entry prints as empty.
		print ("AdMobCustomManager: adMobInterstitial: "+(CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.adMobInterstitial != null ? CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.adMobInterstitial.platformValue : string.Empty));
		print ("AdMobCustomManager: adMobBanner: "+(CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.adMobBanner != null ? CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.adMobBanner.platformValue : string.Empty));

		//Setting Interstitial AdUnitId
		GoogleMobileAdSettings.Instance.IOS_InterstisialsUnitId = CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.adMobInterstitial != null ? CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.adMobInterstitial.iTunes : string.Empty;
		//Setting Banner AdUnitId
		GoogleMobileAdSettings.Instance.IOS_BannersUnitId = CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.adMobBanner != null ? CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.adMobBanner.iTunes : string.Empty;
		//Setting Interstitial AdUnitId
		GoogleMobileAdSettings.Instance.Android_InterstisialsUnitId = CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.adMobInterstitial != null ? CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.adMobInterstitial.googlePlay : string.Empty;
		//Setting Banner AdUnitId
		GoogleMobileAdSettings.Instance.Android_BannersUnitId = CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.adMobBanner != null ? CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.adMobBanner.googlePlay : string.Empty;
		
		//Adding your test devices from here will override/set the ones from Editor Settings
		GoogleMobileAdSettings.Instance.testDevices.Clear();
		
		
		
		GoogleMobileAdSettings.Instance.testDevices.Add(new GADTestDevice{
			Name = "Samsung Galaxy S3 - work",
			ID = "780c6aa9ae687a010434d2dabd6f6167"
		});
		
		GoogleMobileAdSettings.Instance.testDevices.Add(new GADTestDevice{
			Name = "Nexus 5 Rosu - work",
			ID = "8778fd0efeb531c104a1194844a456f7"
		});
		
		
		GoogleMobileAdSettings.Instance.testDevices.Add(new GADTestDevice{
			Name = "LG something - work",
			ID = "b3bdecb1c0e64335858c657adaa1180b"
		});
		
		
		GoogleMobileAdSettings.Instance.testDevices.Add(new GADTestDevice{
			Name = "Nexus 7 - work",
			ID = "8fd43d5bca09cacd967324854485159d"
		});
		
		GoogleMobileAdSettings.Instance.testDevices.Add(new GADTestDevice{
			Name = "HTC Desire S - work",
			ID = "b510fb2b78d2496607dbf80b134cf1f9"
		});
		
		
		
		GoogleMobileAdSettings.Instance.testDevices.Add(new GADTestDevice{
			Name = "iPhone 5  - work",
			ID = "bbed6ec5-fd38-4777-9a93-4e1d71089820"
		});
		
		// Init runs only after every setting above is in place. Only the first interstitial
		// request is made here; later requests come from the close and failure handlers.
		GoogleMobileAd.Init();
		GoogleMobileAd.LoadInterstitialAd();	
	}

	/// <summary>
	/// Requests the next interstitial before running the stored close callback. Clearing the
	/// callback afterwards means a later close without a new showInterstitial call runs nothing.
	/// </summary>
	void HandleOnInterstitialClosed ()
	{
		UnityEngine.Debug.Log ("HandleOnInterstitialClosed");
		UM_AdManager.LoadInterstitialAd();
		if(onCloseInterstitial != null)
			{
				onCloseInterstitial();
				onCloseInterstitial = null;
			}
	}
	
	/// <summary>
	/// On a failed load, asks for another one at once; isInterstitialLoaded stays false until a
	/// load succeeds.
	/// </summary>
	void HandleOnInterstitialLoadFail ()
	{
		UnityEngine.Debug.Log ("HandleOnInterstitialLoadFail");
		UM_AdManager.LoadInterstitialAd();	
	}
	
	void HandleOnInterstitialLoaded ()
	{
		UnityEngine.Debug.Log ("HandleOnInterstitialLoaded");
		isInterstitialLoaded = true;	
	}

	/// <summary>
	/// Maps alignment names to anchors, for example "BottomCenter" to LowerCenter. Any other
	/// string, null included, matches no case and keeps the UpperLeft default.
	/// </summary>
	private static TextAnchor bannerAlignmentFromString(string baName)
	{
		TextAnchor ba = TextAnchor.UpperLeft;
		
		switch(baName)
		{
		case "TopLeft":
			ba = TextAnchor.UpperLeft;
			break;
		case "TopCenter":
			ba = TextAnchor.UpperCenter;
			break;
		case "TopRight":
			ba = TextAnchor.UpperRight;
			break;
		case "BottomLeft":
			ba = TextAnchor.LowerLeft;
			break;
		case "BottomCenter":
			ba = TextAnchor.LowerCenter;
			break;
		case "BottomRight":
			ba = TextAnchor.LowerRight;
			break;
		}
		
		return ba;
	}

	/// <summary>
	/// Banners need no preload here because showBanner creates a new one on each call, so this
	/// always reports true.
	/// </summary>
	public bool hasBanner()
	{
		return true;
	}
	
	public void showBanner(string bannerAlignment, System.Action onClickAction)
	{
		// A banner still shown is destroyed first, so only one is up and hideBanner removes it.
		hideBanner();
		// The new ID replaces the old one, which hideBanner has just destroyed.
		bannerId = UM_AdManager.CreateAdBanner(bannerAlignmentFromString(bannerAlignment));
		UM_AdManager.ShowBanner(bannerId);
	}
	
	public void hideBanner()
	{
		UM_AdManager.DestroyBanner(bannerId);
	}
	
	public bool hasInterstitial()
	{
		return isInterstitialLoaded;	
	}
	
	/// <summary>
	/// The flag drops to false right away, so callers see no interstitial until the close handler's
	/// reload reports a new load.
	/// </summary>
	public void showInterstitial(Action onClick, Action onClose)
	{
		onCloseInterstitial = onClose;
		UM_AdManager.ShowInterstitialAd();
		isInterstitialLoaded = false;
	}
	
	public bool hasVideo(string placement)
	{
		return false;
	}
	
	public void showVideo(string placement, System.Action onRewardAction)
	{
		
	}
	
}
