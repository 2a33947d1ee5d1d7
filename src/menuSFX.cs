using UnityEngine;

/// <summary>
/// Marks the menu's sound effect source, which AudioSettings finds by this type.
/// </summary>
public class menuSFX : MonoBehaviour
{
}
