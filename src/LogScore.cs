/*
 * On each player death reported by trashCollector, finds the jumpControl2 in the scene and sends
 * its score to analytics.
 */
using System.Collections;
using UnityEngine;

public class LogScore : MonoBehaviour 
{
	private IEnumerator Start() 
	{
		// Subscribes only after the frame ends, so trashCollector.instance must be assigned by
		// then.
		yield return new WaitForEndOfFrame();
		trashCollector.instance.OnPlayerDeath += Log;
	}

	private void OnDestroy() 
	{
		trashCollector.instance.OnPlayerDeath -= Log;
	}

	private void Log() 
	{
		jumpControl2 player = FindObjectOfType<jumpControl2>();
		int score = player.score;

		Nerd.Analytics.AnalyticsManager.LogScore(score);
	}
}
