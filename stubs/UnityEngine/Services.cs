// Stand-in for the Unity engine's bridges (not the engine itself): the Android device, whose calls
// are only logged; the engine's local social platform, offline, whose reports succeed only while
// signed in; and Unity Analytics, whose events are logged, never sent.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        private readonly string className;

        internal AndroidJavaObject(string className) { this.className = className; }

        public AndroidJavaObject(string className, params object[] args) : this(className)
        {
            Debug.Log("Android: new " + className + "(" + string.Join(", ", args) + ")");
        }

        public T GetStatic<T>(string fieldName)
        {
            Debug.Log("Android: " + className + "." + fieldName);
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + fieldName) : default(T);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Debug.Log("Android: " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
        }

        public override string ToString() { return className; }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { Debug.Log("Android: class " + className); }
    }

    public static class Social
    {
        public static ILocalUser localUser { get; internal set; } = new LocalUser();

        public static void ReportScore(long score, string board, Action<bool> callback) { Report("score " + score + " on " + board, callback); }
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Report("progress " + progress + " on " + achievementID, callback); }

        // A report succeeds only while the local user is signed in.
        private static void Report(string report, Action<bool> callback)
        {
            bool success = localUser.authenticated;
            Debug.Log("Social: " + report + (success ? "" : " refused, not signed in"));
            callback?.Invoke(success);
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    internal class LocalUser : ILocalUser
    {
        public bool authenticated { get; private set; }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            Debug.Log("Social: local user signed in");
            callback?.Invoke(true);
        }
    }
}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static bool enabled { get; set; }

        public static void CustomEvent(string customEventName) { CustomEvent(customEventName, new Dictionary<string, object>()); }

        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            string e = customEventName + string.Concat(eventData.Select(p => " " + p.Key + "=" + p.Value));
            Debug.Log("Unity Analytics: " + e);
        }

        // Events are logged as they come, so there is nothing left to send.
        public static void FlushEvents() { }
    }
}
