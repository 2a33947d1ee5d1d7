/*
 * Shows the banner through IronSourceManager unless the saved "paidAds" flag equals 1; hiding
 * never checks the flag.
 */
using UnityEngine;

public class BannerAdHelper : MonoBehaviour
{
    public void ShowBannerAds()
    {
        bool noAds = (PlayerPrefs.GetInt("paidAds", 0) == 1);
        if(noAds)
        {
            return;
        }

        IronSourceManager.ShowBanner();
    }

    public void HideBannerAds()
    {
        IronSourceManager.HideBanner();
    }
}
