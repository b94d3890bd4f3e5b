/*
 * Start initializes the ads service with gameId and test mode off, and a placement's video counts
 * as ready whenever the service reports it ready.
 */
using System;
using UnityEngine.Advertisements;

/// <summary>
/// The rewarded-video provider; it has no banners or interstitials.
/// </summary>
public class UnityAdsManager : PersistentLocalSingleton<UnityAdsManager>, AdProviderInterface {
	public string gameId;

	protected override void CustomStart() {
		Advertisement.Initialize(gameId, false);
	}

	public bool hasBanner() {
		return false;
	}

	public void showBanner(string bannerAlignment, Action onClick) {
	}

	public void hideBanner() {
	}

	/// <summary>
	/// Because this returns false, GlobalAdManager passes interstitial requests on to the next
	/// provider.
	/// </summary>
	public bool hasInterstitial() {
		return false;
	}

	public void showInterstitial(Action onClick, Action onClose) {
	}

	public bool hasVideo(string placement) {
		return Advertisement.IsReady(placement);
	}

	public void showVideo(string placement, Action onReward) {
		Advertisement.Show(placement, new ShowOptions {
			resultCallback = result => {
				// Skipped or failed videos give no reward, and onReward may be null.
				if (result == ShowResult.Finished && onReward != null) {
					onReward();
				}
			}
		});
	}
}
