/*
 * Shakes the hop counter and the WatchV4VC button side to side for about wiggleTime, then puts
 * both back where they started.
 */
using System.Collections;
using UnityEngine;

public class NotEnoughHopsWiggle : MonoBehaviour
{

    [Header("Objects")]
    [SerializeField] private RectTransform hopAmountGameObject;
    [SerializeField] private RectTransform V4VCButton;

    private Coroutine wiggleCoroutine;

    [Header("Settings")]
    [SerializeField] private float wiggleTime = 0.25f;
    [SerializeField] private float wiggleAmplitude = 20f;
    [SerializeField] private float wiggleSpeed = 50f;

    private void Start()
    {
        // Overwrites the serialized reference with the first WatchV4VC found in the scene.
        V4VCButton = FindObjectOfType<WatchV4VC>().GetComponent<RectTransform>();
    }

    public void Wiggle()
    {
        // A running wiggle is not restarted, so the saved start positions stay the rest positions.
        if (wiggleCoroutine != null)
        {
            return;
        }

        wiggleCoroutine = StartCoroutine(WiggleObjects());
    }

    private IEnumerator WiggleObjects()
    {
        // Counts physics steps: with wiggleTime 0.25 and a 0.02 fixed step, 0.25 × 50 = 12.5, so
        // frames 0 to 12 run, 13 steps.
        float totalFrames = wiggleTime * (1f / Time.fixedDeltaTime);
        int frames = 0;

        Vector2 hopStart = hopAmountGameObject.anchoredPosition;
        Vector2 V4VCStart = V4VCButton.anchoredPosition;

        while (totalFrames >= frames)
        {
            // Only x moves, by up to ±wiggleAmplitude, in step for both objects.
            Vector2 newHopPos = hopStart + new Vector2(Mathf.Sin(Time.time * wiggleSpeed), 0f) * wiggleAmplitude;
            Vector2 newV4VCPos = V4VCStart + new Vector2(Mathf.Sin(Time.time * wiggleSpeed), 0f) * wiggleAmplitude;
            hopAmountGameObject.anchoredPosition = newHopPos;
            V4VCButton.anchoredPosition = newV4VCPos;

            yield return new WaitForFixedUpdate();
            frames++;
        }

        hopAmountGameObject.anchoredPosition = hopStart;
        V4VCButton.anchoredPosition = V4VCStart;
        wiggleCoroutine = null;
    }
}
