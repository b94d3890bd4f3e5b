/*
 * Ad provider that offers nothing: each availability check returns false, each show or hide call
 * returns at once, and its CustomStart hook is empty, so it sets up no state.
 */
using System;
using UnityEngine;

public class AddAppterManager : PersistentLocalSingleton<AddAppterManager>,AdProviderInterface
{

	protected override void CustomStart ()
	{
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
	
	public void showVideo(string placement, System.Action onFinished)
	{
		
	}
}
