/*
 * Adapts the IAnalyticsPlatform calls to the GoogleAnalyticsV4 singleton, mapping each to a screen
 * view or to an event with category, action, label and value. Setup must run before the session
 * starts. It configures live sending, the app version and name, the launch event, IP anonymization
 * and uncaught exception reporting.
 */
using UnityEngine;

namespace Nerd.Analytics 
{
    class GoogleAnalyticsManager : IAnalyticsPlatform 
    {
        void IAnalyticsPlatform.Setup()
        {
            GoogleAnalyticsV4.instance.dryRun = false;
            GoogleAnalyticsV4.instance.bundleVersion = Application.version;
            GoogleAnalyticsV4.instance.productName = Application.productName;
            GoogleAnalyticsV4.instance.sendLaunchEvent = true;
            GoogleAnalyticsV4.instance.anonymizeIP = true;
            GoogleAnalyticsV4.instance.UncaughtExceptionReporting = true;
        }

        void IAnalyticsPlatform.StartSession()
        {
            GoogleAnalyticsV4.instance.StartSession();
        }

        void IAnalyticsPlatform.DispatchData()
        {
            GoogleAnalyticsV4.instance.DispatchHits();
        }

        void IAnalyticsPlatform.LogScore(int score)
        {
            // The score travels as the event value, with "Score" used as category, action and
            // label.
            GoogleAnalyticsV4.instance.LogEvent("Score", "Score", "Score", score);
        }

        void IAnalyticsPlatform.LogClick(string buttonPressed)
        {
            // Each click carries a value of 1, with the button name as the label.
            GoogleAnalyticsV4.instance.LogEvent("Button Press", "Click", buttonPressed, 1);
        }

        void IAnalyticsPlatform.LogScene(string scene)
        {
            GoogleAnalyticsV4.instance.LogScreen(scene);
        }

        void IAnalyticsPlatform.LogAdEvent(string adType, string adEvent)
        {
            // Ad and IAP events put their details in action and label and send a value of 0; for
            // IAP the price string is the label.
            GoogleAnalyticsV4.instance.LogEvent("Ad Event", adType, adEvent, 0);
        }

        void IAnalyticsPlatform.LogIAPEvent(string product, string price)
        {
            GoogleAnalyticsV4.instance.LogEvent("IAP Event", product, price, 0);
        }
    }
}
