/*
 * Runs a confirmation panel for promoted games. Open shows the icon and title at a given index and
 * remembers that index, and Confirm hides the panel and opens the store page for it. Both steps
 * log a click using the stored title. OpenIndex maps indices 0 to 6 to fixed app identifiers, and
 * any other index does nothing. On Android the page opens by passing a market URI and a web store
 * URL, both built from the second identifier, with the current activity to a Java helper's
 * DownloadGame method.
 */
using Nerd.Analytics;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;

public class ConfirmDownload : MonoBehaviour
{
	[DllImport("__Internal")]
	private static extern void _ShowAlert(string _msg);

	[DllImport("__Internal")]
	private static extern void _DownloadGame(string gameId);

	public GameObject[] icons;

	public string[] titles;

	private int currentIndex = 0;

	public Text title;

	public void Open(int i)
	{
		currentIndex = i;
		// Every icon is switched off first so that only the one at i stays visible; i must be a
		// valid index into both icons and titles, or the indexing throws.
		ClearIcons();
		icons[i].SetActive(true);
		title.text = titles[i];
		AnalyticsManager.LogClick("MGBN - Opened " + titles[currentIndex] + " Confirmation Panel");
		gameObject.SetActive(true);
	}

	private void ClearIcons()
	{
		foreach (GameObject icon in icons)
		{
			icon.SetActive(false);
		}
	}

	public void Confirm()
	{
		gameObject.SetActive(false);
		AnalyticsManager.LogClick("MGBN - Opened " + titles[currentIndex] + " Store Page");
		OpenIndex(currentIndex);
	}

	public static void OpenIndex(int index)
	{
		switch (index)
		{
		case 0:
			CrossPromo_DownloadGame("1074065883", "com.Nerd.GTT", "com.Nerd.HeadbuttHero.underground");
			break;
		case 1:
			CrossPromo_DownloadGame("972438779", "com.Nerd.BoomBunny", "com.Nerd.BoomBunny.underground");
			break;
		case 2:
			CrossPromo_DownloadGame("1012552008", "com.Nerd.DizzyDodo", "com.Nerd.DizzyDodo.underground");
			break;
		case 3:
			CrossPromo_DownloadGame("1024672326", "com.Nerd.RasherRush", "com.Nerd.RasherRush.underground");
			break;
		case 4:
			CrossPromo_DownloadGame("1114025174", "com.Nerd.KickballLegend", "com.Nerd.KickballLegend.underground");
			break;
		case 5:
			CrossPromo_DownloadGame("1185298644", "com.Nerd.HHH", "com.Nerd.HHH.underground");
			break;
		case 6:
			CrossPromo_DownloadGame("1265145621", "com.Nerd.Zusk", "com.Nerd.Zusk.underground");
			break;
		}
	}

	public static void CrossPromo_DownloadGame(string iOS_appId, string GooglePlay_appID, string Amazon_appID)
	{
		string urlToMarket = "market://details?id=" + GooglePlay_appID;
		string urlToStore = "http://play.google.com/store/apps/details?id=" + GooglePlay_appID;
		using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
			using (AndroidJavaClass socialFunctions = new AndroidJavaClass("com.nerd.simpleplugin.SocialFunctions"))
			{
				socialFunctions.CallStatic("DownloadGame", currentActivity, urlToMarket, urlToStore);
			}
		}
	}
}
