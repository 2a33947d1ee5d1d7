/*
 * Pulses a RectTransform's square size between 130 and 150, one eased sweep every 1.25 seconds.
 */
using UnityEngine;

public class pulse : MonoBehaviour
{
	private RectTransform thisT;

	private Vector2 scale = Vector2.one;

	private void Start()
	{
		thisT = GetComponent<RectTransform>();
	}

	private void Update()
	{
		scale.x = Mathf.SmoothStep(130f, 150f, Mathf.PingPong(Time.time * 0.8f, 1f));
		scale.y = scale.x;
		thisT.sizeDelta = scale;
	}
}
