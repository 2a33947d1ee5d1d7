/*
 * Fans each analytics call out to every registered platform, Unity Analytics first and then Google
 * Analytics, and dispatches the data right after each logged event. The platform array is static
 * and is filled only by a manager object's Start coroutine after its first frame ends. Every
 * static method loops over that array, so nothing may be logged before it is set. Start then runs
 * Setup on all platforms before StartSession.
 */
using System.Collections;
using UnityEngine;

namespace Nerd.Analytics 
{
    public class AnalyticsManager : MonoBehaviour 
    {
        private static GoogleAnalyticsManager google;
        private static UnityAnalyticsManager unity;

        private static IAnalyticsPlatform[] analyticsPlatforms;

        private IEnumerator Start() 
        {
            // A null array means no manager has run yet, so this object is kept across scene
            // loads; otherwise it is treated as a duplicate and destroyed.
            if (analyticsPlatforms == null) 
            {
                DontDestroyOnLoad(gameObject);
            }

            else 
            {
                Destroy(gameObject);
            }

            yield return new WaitForEndOfFrame();
            
            google = new GoogleAnalyticsManager();
            unity = new UnityAnalyticsManager();
            // Unity is listed first, so for every call it receives the event before Google does.
            analyticsPlatforms = new IAnalyticsPlatform[] { unity, google };

            // Setup comes before StartSession so Google's settings, such as IP anonymization, are
            // in place when the session starts.
            Setup();
            StartSession();
        }

        public static void Setup() 
        {
            for (int i = 0; i < analyticsPlatforms.Length; i++) 
            {
                analyticsPlatforms[i].Setup();
            }
        }

        public static void StartSession() 
        {
            for (int i = 0; i < analyticsPlatforms.Length; i++) 
            {
                analyticsPlatforms[i].StartSession();
            }

            // The session start is dispatched at once, as every log method below also does.
            DispatchData();
        }

        public static void LogClick(string buttonPressed) 
        {
            for (int i = 0; i < analyticsPlatforms.Length; i++) 
            {
                analyticsPlatforms[i].LogClick(buttonPressed);
            }

            DispatchData();
        }

        public static void LogScene(string sceneName) 
        {
            for (int i = 0; i < analyticsPlatforms.Length; i++) 
            {
                analyticsPlatforms[i].LogScene(sceneName);
            }

            DispatchData();
        }

        public static void LogScore(int score) 
        {
            for (int i = 0; i < analyticsPlatforms.Length; i++) 
            {
                analyticsPlatforms[i].LogScore(score);
            }

            DispatchData();
        }

        public static void LogAdEvent(string adType, string adEvent) 
        {
            for (int i = 0; i < analyticsPlatforms.Length; i++) 
            {
                analyticsPlatforms[i].LogAdEvent(adType, adEvent);
            }

            DispatchData();
        }

        public static void LogIAPEvent(string product, string price) 
        {
            for (int i = 0; i < analyticsPlatforms.Length; i++) 
            {
                analyticsPlatforms[i].LogIAPEvent(product, price);
            }

            DispatchData();
        }

        /// <summary>
        /// Sends queued data on every platform: Google hits are dispatched and Unity events are
        /// flushed.
        /// </summary>
        public static void DispatchData() 
        {
            for (int i = 0; i < analyticsPlatforms.Length; i++) 
            {
                analyticsPlatforms[i].DispatchData();
            }
        }
    }
}
