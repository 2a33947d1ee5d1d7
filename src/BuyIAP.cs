/*
 * Forwards UI calls to the shared handler instance to start either purchase.
 */
using UnityEngine;


public class BuyIAP : MonoBehaviour
{
    public void UnlockAll ()
    {
        UnityIAPHandler.instance.BuyUnlockAll();
    }

    public void RemoveAds ()
    {
        UnityIAPHandler.instance.BuyRemoveAds();
    }
}
