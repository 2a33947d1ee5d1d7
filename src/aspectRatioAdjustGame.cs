/*
 * Sets guiStuff's width scale from the main camera's aspect at start: 0.38 up to 0.6, 0.35 up to
 * 0.7, else 0.3.
 */
using UnityEngine;

public class aspectRatioAdjustGame : MonoBehaviour
{
	public Transform guiStuff;

	private void Start()
	{
		float aspect = Camera.main.GetComponent<Camera>().aspect;
		if (aspect <= 0.6f)
		{
			guiStuff.localScale = new Vector3(0.38f, 0.24f, 1f);
		}
		else if (aspect <= 0.7f)
		{
			guiStuff.localScale = new Vector3(0.35f, 0.24f, 1f);
		}
		else if (aspect > 0.7f)
		{
			guiStuff.localScale = new Vector3(0.3f, 0.24f, 1f);
		}
	}
}
