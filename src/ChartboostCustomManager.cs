/*
 * Ad provider that offers nothing: each availability check returns false and each show or hide
 * call does nothing. Its Start returns early in the editor and does nothing otherwise,
 * onBackPressed reports false, and Update is empty.
 */
using System;
using UnityEngine;

public class ChartboostCustomManager : PersistentLocalSingleton<ChartboostCustomManager>, AdProviderInterface
{
	protected override void Start ()
	{
		if(Application.isEditor)
			return;
	}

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
	

	public bool onBackPressed()
	{
        return false;
	}

	public void showVideo(string placement, System.Action onRewardAction)
	{
	}

	void Update () 
	{
	}

}
