/*
 * Maps the IAnalyticsPlatform calls onto Unity Analytics custom events, putting most details in
 * the event name itself, such as "Scene - Menu" or "Interstitial - Closed". Setup enables
 * collection, StartSession does nothing, and DispatchData flushes queued events.
 */
using UnityEngine;

namespace Nerd.Analytics 
{
    class UnityAnalyticsManager : IAnalyticsPlatform 
    {
        void IAnalyticsPlatform.Setup()
        {
            UnityEngine.Analytics.Analytics.enabled = true;
        }

        void IAnalyticsPlatform.StartSession()
        {
        }

        void IAnalyticsPlatform.LogClick(string buttonPressed)
        {
            UnityEngine.Analytics.Analytics.CustomEvent(buttonPressed);
        }

        void IAnalyticsPlatform.LogScene(string sceneName)
        {
            UnityEngine.Analytics.Analytics.CustomEvent("Scene - " + sceneName);
        }

        void IAnalyticsPlatform.LogScore(int score)
        {
            // Only score and IAP events carry parameters; here the score sits under the "Score"
            // key.
            UnityEngine.Analytics.Analytics.CustomEvent("Score", new System.Collections.Generic.Dictionary<string, object>
            {
                {"Score", score}
            });
        }

        void IAnalyticsPlatform.DispatchData()
        {
            UnityEngine.Analytics.Analytics.FlushEvents();
        }

        void IAnalyticsPlatform.LogAdEvent(string adType, string adEvent)
        {
            UnityEngine.Analytics.Analytics.CustomEvent(adType + " - " + adEvent);
        }

        void IAnalyticsPlatform.LogIAPEvent(string product, string price)
        {
            // The product id becomes the event name, and the price string becomes its "Price"
            // parameter.
            UnityEngine.Analytics.Analytics.CustomEvent(product, new System.Collections.Generic.Dictionary<string, object>
            {
                {"Price", price}
            });
        }
    }
}
