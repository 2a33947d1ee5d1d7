/*
 * Spawn shows the obstacle's samurai when its y is at least firstSamuraiYPos, else hides it: with
 * 10, y 8 hides it.
 */
using UnityEngine;

public class platformObstacles : MonoBehaviour
{
    public Transform platformLeft, platformRight;
    [SerializeField] private GameObject samurai;

    public void Spawn(float firstSamuraiYPos)
    {
        //the first obstacles have no samurai
        samurai.SetActive(transform.position.y >= firstSamuraiYPos);
    }
}
