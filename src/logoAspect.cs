/*
 * Sets guiStuff's scale once at start from the main camera's aspect ratio, picking one preset for
 * narrow screens and another for wide ones.
 */
using UnityEngine;

public class logoAspect : MonoBehaviour
{

    public Transform guiStuff;
    // Start is called before the first frame update
    void Start()
    {
        float screenRatio = Camera.main.GetComponent<Camera>().aspect;
        if (screenRatio <= .6f)
        {
            guiStuff.localScale = new Vector3(0.46f, 0.1f, 1f);
            return;
        }

        // Ratios above 0.6 and up to 0.7 keep guiStuff's existing scale.
        if (screenRatio <= 0.7f)
        {
            return;
        }


        if (screenRatio > 0.7f)
        {
            guiStuff.localScale = new Vector3(0.43f, 0.11f, 1f);
            return;
        }

    }
}
