/*
 * Opens rating and social pages on Android through Java classes reached with AndroidJavaClass and
 * AndroidJavaObject. Rate passes this game's fixed identifiers to CrossPromo_RateUs. That method
 * builds a market URI and a web store URL from the second identifier and calls a static Java
 * RateUs method with the current activity. SocialMedia caches the activity and plugin objects on
 * first use, then passes the site string to a static Java social-page method.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public class GotoWebsite : MonoBehaviour
{
	/// <summary>
	/// Static, so it is created once and shared by every instance; the activity and plugin handles
	/// are kept per instance.
	/// </summary>
	private static AndroidJavaObject nerdSocialObject;

	private AndroidJavaObject currentActivity;

	private AndroidJavaObject nerdAndroidPlugin;

	[DllImport("__Internal")]
	private static extern void _VisitWebpage(string _site);

	[DllImport("__Internal")]
	private static extern void _ShowAlert(string _msg);

	[DllImport("__Internal")]
	private static extern void _RateUs(string id);

	public void Rate()
	{
		CrossPromo_RateUs("972438779", "com.Nerd.HopHopNinja", "com.Nerd.HopHopNinja");
	}

	public void SocialMedia(string _site)
	{
		// A new UnityPlayer class handle is made on every call and disposed once the activity is read.
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		if (currentActivity == null)
		{
			currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		}
		unityPlayer.Dispose();
		if (nerdAndroidPlugin == null)
		{
			nerdAndroidPlugin = new AndroidJavaObject("com.Nerd.NerdAndroidPlugin.NerdAndroidPlugin", currentActivity);
		}
		if (nerdSocialObject == null)
		{
			nerdSocialObject = new AndroidJavaObject("com.Nerd.NerdAndroidPlugin.Social");
		}
		nerdSocialObject.CallStatic("OpenNerdSocialPage", _site);
	}

	public static void CrossPromo_RateUs(string iOSappId, string GooglePlayBundleId, string AmazonBundleId)
	{
		string urlToMarket = "market://details?id=" + GooglePlayBundleId;
		string urlToStore = "http://play.google.com/store/apps/details?id=" + GooglePlayBundleId;
		using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
			using (AndroidJavaClass rateUS = new AndroidJavaClass("com.nerd.androidpnp.SaveSS"))
			{
				rateUS.CallStatic("RateUs", currentActivity, urlToMarket, urlToStore);
			}
		}
	}
}
