/*
 * Forwards a restore request to UnityIAPHandler's shared instance when Restore is called.
 */
using UnityEngine;

public class RestorePurchases : MonoBehaviour
{
    public void Restore()
    {
        UnityIAPHandler.instance.RestorePurchases();
    }
}
