/*
 * Shakes the transform in place for shakeTime seconds: DoShake starts a coroutine that each frame
 * sets it to its starting position plus a random x and y offset of at most shakeAmount, then puts
 * it back at the start.
 */
using System.Collections;
using UnityEngine;

public class CameraShake : MonoBehaviour
{
    [SerializeField] private float shakeTime = 0.3f;
    [SerializeField] private float shakeAmount = 0.2f;

    public void DoShake()
    {
        StartCoroutine(Shake());
    }

    private IEnumerator Shake()
    {
        Vector3 startPos = transform.position;
        float endTime = Time.time + shakeTime;
        while (Time.time < endTime)
        {
            transform.position = startPos + new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0f) * shakeAmount;
            yield return null;
        }

        //put the camera back where it was
        transform.position = startPos;
    }
}
