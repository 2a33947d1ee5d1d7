/*
 * Destroys its whole GameObject in Awake, so the object never reaches Start.
 */
using UnityEngine;

public class DestroyIfRelease : MonoBehaviour
{
    private void Awake()
    {
        Destroy(gameObject);
    }
}
