/*
 * Each provider is the AdProviderInterface component on an entry of adProviderObjects, fetched
 * again on every query. The has-methods say whether any provider is ready, and the show-methods
 * hand the request to the first ready one in array order. A request that no provider can fill does
 * nothing.
 */
using System;
using UnityEngine;

/// <summary>
/// Asks each ad provider object in turn and uses the first that has the ad.
/// </summary>
public class GlobalAdManager : PersistentLocalSingleton<GlobalAdManager> {
	public GameObject[] adProviderObjects;

	AdProviderInterface provider(int i) {
		return adProviderObjects[i].GetComponent<AdProviderInterface>();
	}

	public bool hasInterstitial() {
		for (int i = 0; i < adProviderObjects.Length; i++) {
			if (provider(i).hasInterstitial()) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Starts the search at index 0, with no close callback.
	/// </summary>
	public void showInterstitial(string placement) {
		showInterstitial(0, placement);
	}

	/// <summary>
	/// number skips the providers before that index, and placement is not passed on; if none has an
	/// interstitial, onClose is never called.
	/// </summary>
	public void showInterstitial(int number, string placement, Action onClose = null) {
		for (int i = number; i < adProviderObjects.Length; i++) {
			if (provider(i).hasInterstitial()) {
				provider(i).showInterstitial(null, onClose);
				return;
			}
		}
	}

	public bool hasVideo(string placement) {
		for (int i = 0; i < adProviderObjects.Length; i++) {
			if (provider(i).hasVideo(placement)) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// If no provider has a video for the placement, onReward is never called.
	/// </summary>
	public void showVideoAds(Action onReward, string placement) {
		for (int i = 0; i < adProviderObjects.Length; i++) {
			if (provider(i).hasVideo(placement)) {
				provider(i).showVideo(placement, onReward);
				return;
			}
		}
	}
}
