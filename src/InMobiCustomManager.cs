/*
 * Ad provider with no working ad types: each availability check returns false and each show or
 * hide call returns without doing anything.
 */
using System;
using UnityEngine;

public class InMobiCustomManager : PersistentLocalSingleton<VungleCustomManager>, AdProviderInterface
{

	public bool hasBanner()
	{
		return false;
	}

	public void showBanner(string bannerAlignment, System.Action onClickAction)
	{
	}

	public void hideBanner()
	{
	}

	public bool hasInterstitial()
	{
		return false;
	}

	public void showInterstitial(Action onClick, Action onClose)
	{

	}

	public bool hasVideo(string placement)
	{
		return false;
	}

	public void showVideo(string placement, System.Action onRewardAction)
	{
	}
	
}
