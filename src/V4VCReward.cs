/*
 * Adds 100 to the all-time hop count in PlayerPrefs each time an ironSource rewarded video pays
 * out, so 250 becomes 350. A static flag removes later copies.
 */
using System.Collections;
using UnityEngine;

public class V4VCReward : MonoBehaviour {
	private static bool init = false;

	private IEnumerator Start() 
	{
		if (init) 
		{
			Destroy(gameObject);
		}

		init = true;
		yield return new WaitForEndOfFrame();

		DontDestroyOnLoad(gameObject);
		IronSourceManager.instance.OnV4VCRewarded += Reward;
	}

	private void Reward() 
	{
		int hops = PlayerPrefs.GetInt("allTime", 0);
		hops += 100;

		PlayerPrefs.SetInt("allTime", hops);
		Debug.Log("Rewarded 100 Hops");
	}
}
