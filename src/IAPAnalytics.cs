/*
 * Logs completed in-app purchases to analytics, using a static flag to keep one handler object. A
 * purchase is only logged when the purchase handler marks it as user requested.
 */
using System.Collections;
using UnityEngine;

public class IAPAnalytics : MonoBehaviour 
{
	private static bool init;

	private IEnumerator Start() 
	{
		DontDestroyOnLoad(gameObject);

		if (init) 
		{
			Destroy(gameObject);
		}

		init = true;
		
		yield return new WaitForEndOfFrame();

		UnityIAPHandler.instance.OnPurchaseComplete += IAPBought;
	}

	private void IAPBought(string product) 
	{
		if (!UnityIAPHandler.userRequestedBuy) 
		{
			return;
		}
		
		// The price is looked up in PlayerPrefs under the product id; "Not Found" is logged if
		// nothing was stored.
		string price = PlayerPrefs.GetString(product, "Not Found");
		Nerd.Analytics.AnalyticsManager.LogIAPEvent(product, price);
	}
}
