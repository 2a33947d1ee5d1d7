// Stand-in for the Google Analytics v4 plugin (not the plugin): hits queue up and are logged when
// dispatched; nothing is sent.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV4
{
    public static GoogleAnalyticsV4 instance { get; } = new GoogleAnalyticsV4();
    public bool dryRun, sendLaunchEvent, anonymizeIP, UncaughtExceptionReporting;
    public string bundleVersion, productName;
    private readonly List<string> hits = new List<string>();

    public void StartSession() { hits.Add("session start"); }
    public void LogScreen(string title) { hits.Add("screen " + title); }
    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value) { hits.Add("event " + eventCategory + " / " + eventAction + " / " + eventLabel + " / " + value); }

    public void DispatchHits()
    {
        foreach (string hit in hits)
            Debug.Log("Google Analytics: " + hit);
        hits.Clear();
    }
}
