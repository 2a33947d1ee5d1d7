/*
 * Exposes IronSourceManager's banner, interstitial and V4VC calls as public methods with no
 * parameters, usable as UnityEvent targets.
 */
using UnityEngine;

public class Debug_Ads : MonoBehaviour
{
    public void ShowBannerAd()
    {
        IronSourceManager.ShowBanner();
    }

    public void HideBannerAd()
    {
        IronSourceManager.HideBanner();
    }

    public void ShowInterstitial()
    {
        IronSourceManager.ShowInterstitial();
    }

    public void ShowV4VC()
    {
        IronSourceManager.ShowV4VC();
    }
}
