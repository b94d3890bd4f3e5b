/*
 * Ad provider stub that offers nothing: every availability check returns false and every show or
 * hide call returns without doing anything, so it never provides a banner, interstitial or video.
 */
using System;
using UnityEngine;

public class AdColonyCustomManager : PersistentLocalSingleton<AdColonyCustomManager>,AdProviderInterface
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
