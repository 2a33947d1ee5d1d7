/*
 * Forwards ironSource banner, interstitial and rewarded video callbacks to analytics as an ad type
 * and event name pair, such as "Interstitial" and "Closed". Start marks the object as persistent
 * across scenes and checks a static flag shared by all instances. Only after the end of the first
 * frame does it attach its handlers to the ironSource events.
 */
using System.Collections;
using UnityEngine;

public class AdAnalytics : MonoBehaviour 
{
	/// <summary>
	/// Set by the first instance to run Start; a later instance that finds it already true destroys
	/// its own object.
	/// </summary>
	private static bool init;

	private IEnumerator Start() 
	{
		DontDestroyOnLoad(gameObject);

		if (init) 
		{
			Destroy(gameObject);
		}

		init = true;
		
		// Handlers are attached only after this wait, so ad callbacks raised earlier in the frame
		// are not logged.
		yield return new WaitForEndOfFrame();

		//Banner
		IronSourceEvents.onBannerAdClickedEvent += BannerAdClicked;

		//Interstitial
		IronSourceEvents.onInterstitialAdOpenedEvent += InterstitialOpened;
		IronSourceEvents.onInterstitialAdClickedEvent += InterstitialClicked;
		IronSourceEvents.onInterstitialAdClosedEvent += InterstitialClosed;

		//Rewarded Video
		IronSourceEvents.onRewardedVideoAdOpenedEvent += RewardedVideoOpened;
		IronSourceEvents.onRewardedVideoAdClickedEvent += RewardedVideoClicked;
		IronSourceEvents.onRewardedVideoAdRewardedEvent += RewardedVideoRewarded;
		IronSourceEvents.onRewardedVideoAdClosedEvent += RewardedVideoClosed;
	}

    private void BannerAdClicked() 
    {
        Nerd.Analytics.AnalyticsManager.LogAdEvent("Banner", "Clicked");
    }

    private void InterstitialOpened() 
    {
        Nerd.Analytics.AnalyticsManager.LogAdEvent("Interstitial", "Opened");
    }

    private void InterstitialClicked() 
    {
        Nerd.Analytics.AnalyticsManager.LogAdEvent("Interstitial", "Clicked");
    }

    private void InterstitialClosed() 
    {
        Nerd.Analytics.AnalyticsManager.LogAdEvent("Interstitial", "Closed");
    }

    private void RewardedVideoOpened() 
    {
        Nerd.Analytics.AnalyticsManager.LogAdEvent("Rewarded Video", "Opened");
    }

    private void RewardedVideoClicked(IronSourcePlacement isp) 
    {
        Nerd.Analytics.AnalyticsManager.LogAdEvent("Rewarded Video", "Clicked");
    }

    /// <summary>
    /// Rewarded and Closed arrive as separate ironSource events and are logged as separate entries.
    /// </summary>
    private void RewardedVideoRewarded(IronSourcePlacement isp) 
    {
        Nerd.Analytics.AnalyticsManager.LogAdEvent("Rewarded Video", "Rewarded");
    }

    private void RewardedVideoClosed() 
    {
        Nerd.Analytics.AnalyticsManager.LogAdEvent("Rewarded Video", "Closed");
    }
}
