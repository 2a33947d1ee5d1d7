using UnityEngine;

/// <summary>
/// Marks the watch video button, which NotEnoughHopsWiggle finds by this type.
/// </summary>
public class WatchV4VC : MonoBehaviour
{
}
