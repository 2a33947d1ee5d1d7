// Stand-in for the ironSource ads SDK (not the SDK): no ad is fetched or shown. Once started, a
// rewarded video is available; a loaded interstitial is ready; showing an ad raises the SDK's events
// at once. Every call is logged.
using System;
using UnityEngine;

public class IronSourcePlacement { }

public static class IronSourceEvents
{
    public static Action onBannerAdClickedEvent;
    public static Action onInterstitialAdOpenedEvent, onInterstitialAdClickedEvent, onInterstitialAdClosedEvent;
    public static Action onRewardedVideoAdOpenedEvent, onRewardedVideoAdClosedEvent;
    public static Action<IronSourcePlacement> onRewardedVideoAdClickedEvent, onRewardedVideoAdRewardedEvent;
    public static Action<bool> onRewardedVideoAvailabilityChangedEvent;
}

public class IronSource
{
    public static IronSource Agent { get; } = new IronSource();
    private bool started, interstitialLoaded;

    public void init(string appKey)
    {
        Debug.Log("ironSource: started with app key " + appKey);
        started = true;
        // Raised inside init, so only handlers subscribed beforehand hear it; the real SDK reports
        // availability later, once a video has loaded.
        IronSourceEvents.onRewardedVideoAvailabilityChangedEvent?.Invoke(true);
    }

    public void loadBanner() { Debug.Log("ironSource: banner loaded"); }
    public void displayBanner() { Debug.Log("ironSource: banner shown"); }
    public void hideBanner() { Debug.Log("ironSource: banner hidden"); }

    public void loadInterstitial()
    {
        interstitialLoaded = started;
        Debug.Log("ironSource: interstitial loaded");
    }

    public bool isInterstitialReady() { return interstitialLoaded; }

    public void showInterstitial()
    {
        if (!interstitialLoaded)
            return;
        interstitialLoaded = false;
        Debug.Log("ironSource: interstitial shown");
        IronSourceEvents.onInterstitialAdOpenedEvent?.Invoke();
        IronSourceEvents.onInterstitialAdClosedEvent?.Invoke();
    }

    public bool isRewardedVideoAvailable() { return started; }

    public void showRewardedVideo()
    {
        if (!started)
            return;
        Debug.Log("ironSource: rewarded video shown");
        IronSourceEvents.onRewardedVideoAdOpenedEvent?.Invoke();
        IronSourceEvents.onRewardedVideoAdRewardedEvent?.Invoke(new IronSourcePlacement());
        IronSourceEvents.onRewardedVideoAdClosedEvent?.Invoke();
    }
}
