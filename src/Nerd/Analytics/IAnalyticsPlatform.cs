namespace Nerd.Analytics 
{
    /// <summary>
    /// One analytics service that AnalyticsManager sends every call to.
    /// </summary>
    interface IAnalyticsPlatform 
    {
        void Setup();
        void StartSession();
        void DispatchData();
        void LogScore(int score);
        void LogClick(string buttonPressed);
        void LogScene(string sceneName);
        void LogAdEvent(string adType, string adEvent);
        void LogIAPEvent(string product, string price);
    }
}
