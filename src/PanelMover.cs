/*
 * Slides a UI panel between anchored position zero and a serialized offscreen position over about
 * moveTime; each move call cancels any slide in progress.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(RectTransform))]
public class PanelMover : MonoBehaviour
{
    [SerializeField] private bool startsOnscreen;
    [SerializeField] private Vector2 offscreenPos;
    private RectTransform panel;
    [SerializeField] private float moveTime = 0.5f;

    private void Start()
    {
        panel = GetComponent<RectTransform>();

        panel.anchoredPosition = startsOnscreen ? Vector2.zero : offscreenPos;
    }

    public void MoveOnscreen()
    {
        // Stopping first keeps two slides from fighting; the new one starts from wherever the
        // panel is.
        StopAllCoroutines();
        StartCoroutine(LerpPanel(Vector2.zero));
    }

    public void MoveOffscreen()
    {
        StopAllCoroutines();
        StartCoroutine(LerpPanel(offscreenPos));
    }

    private IEnumerator LerpPanel(Vector2 targetPos)
    {
        float frames = 1;
        // With moveTime 0.5 and a 0.02 fixed step this is 25 steps, frames 1 to 25, each adding
        // 1/25 of the distance; steps follow rendered frames, so real duration depends on frame
        // rate.
        float lerpFrames = moveTime * (1f / Time.fixedDeltaTime);
        Vector2 startPos = panel.anchoredPosition;
        while (frames <= lerpFrames)
        {
            float framesNormalizedPercent = frames / lerpFrames;

            //Lerp panelPosition
            Vector2 newPos = new Vector2();
            newPos.x = Mathf.Lerp(startPos.x, targetPos.x, framesNormalizedPercent);
            newPos.y = Mathf.Lerp(startPos.y, targetPos.y, framesNormalizedPercent);

            panel.anchoredPosition = newPos;

            frames++;
            yield return new WaitForEndOfFrame();
        }
        // A step count that is not whole ends short of 1, so the panel lands on its target here.
        panel.anchoredPosition = targetPos;
    }
}
