using UnityEngine;

public class ShowUnlockCharcterPanel : MonoBehaviour
{
    //false keeps the store closed the next time the menu loads
    public static bool shouldShowStore;
}
