/*
 * Shows this panel once per run: the first instance logs a view and hides the banner; later ones
 * destroy themselves immediately.
 */
using Nerd.Analytics;
using UnityEngine;

public class KBL_PanelManager : MonoBehaviour
{
    private static bool kickballVideoShown = false;

    private void Start()
    {
        if (kickballVideoShown)
        {
            DestroyAd();
            return;
        }

        kickballVideoShown = true;
        AnalyticsManager.LogClick("Kickball Legend Cross Promo - Video Seen");
        IronSourceManager.HideBanner();
    }

    public void DestroyAd()
    {
        // Destroy takes effect at frame end, so the banner call below still runs.
        Destroy(gameObject);
        IronSourceManager.ShowBanner();
    }

    public void Close()
    {
        DestroyAd();
        AnalyticsManager.LogClick("Kickball Legend Cross Promo - Video Closed");
    }
}
