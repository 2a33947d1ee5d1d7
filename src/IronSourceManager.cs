/*
 * Wraps the ironSource ads agent in one persistent object: Awake keeps the first instance,
 * subscribes its private handlers to the SDK's static events, then starts the SDK and loads a
 * banner and an interstitial. The static Show and Hide methods call the agent directly, showing an
 * ad only when it reports one ready, and each handler relays its SDK event to the public actions
 * other scripts subscribe to. Closing an interstitial loads the next.
 */
using UnityEngine;

/// <summary>
/// Shows the ironSource ads and turns the SDK's events into the game's own.
/// </summary>
public class IronSourceManager : MonoBehaviour
{
    public static IronSourceManager instance;
    public static bool isV4VCReady;

    [SerializeField] private string appKey;

    public System.Action<bool> OnV4VCAvailabilityChanged;
    public System.Action OnV4VCStarted;
    public System.Action OnV4VCRewarded;
    //raised after OnV4VCRewarded, once the reward is saved
    public System.Action OnV4VCRewardedUpdate;
    public System.Action OnV4VCFinished;
    public System.Action OnInterstitialClosed;

    private void Awake()
    {
        // Only the first instance survives scene loads, as bgmManager does.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            Destroy(this.gameObject);
            // A destroyed duplicate returns before subscribing, so duplicates add no second set of
            // handlers.
            return;
        }

        // Subscribed before init, since the SDK may report availability as soon as it starts.
        IronSourceEvents.onRewardedVideoAvailabilityChangedEvent += V4VCAvailabilityChanged;
        IronSourceEvents.onRewardedVideoAdOpenedEvent += V4VCOpened;
        IronSourceEvents.onRewardedVideoAdRewardedEvent += V4VCRewarded;
        IronSourceEvents.onRewardedVideoAdClosedEvent += V4VCClosed;
        IronSourceEvents.onInterstitialAdClosedEvent += InterstitialClosed;

        IronSource.Agent.init(appKey);
        IronSource.Agent.loadBanner();
        IronSource.Agent.loadInterstitial();
    }

    public static void ShowBanner()
    {
        IronSource.Agent.displayBanner();
    }

    public static void HideBanner()
    {
        IronSource.Agent.hideBanner();
    }

    public static void ShowInterstitial()
    {
        // When no interstitial is ready the call does nothing; nothing is queued for later.
        if (IronSource.Agent.isInterstitialReady())
        {
            IronSource.Agent.showInterstitial();
        }
    }

    public static void ShowV4VC()
    {
        if (IronSource.Agent.isRewardedVideoAvailable())
        {
            IronSource.Agent.showRewardedVideo();
        }
    }

    private void V4VCAvailabilityChanged(bool available)
    {
        // Kept in a static so scripts can check it without the instance or an event.
        isV4VCReady = available;
        OnV4VCAvailabilityChanged?.Invoke(available);
    }

    private void V4VCOpened()
    {
        OnV4VCStarted?.Invoke();
    }

    private void V4VCRewarded(IronSourcePlacement placement)
    {
        OnV4VCRewarded?.Invoke();
        OnV4VCRewardedUpdate?.Invoke();
    }

    private void V4VCClosed()
    {
        OnV4VCFinished?.Invoke();
    }

    private void InterstitialClosed()
    {
        OnInterstitialClosed?.Invoke();
        //get the next one ready
        IronSource.Agent.loadInterstitial();
    }
}
