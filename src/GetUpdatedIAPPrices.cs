/*
 * Once the store initializes, requests both product prices and saves each returned price in
 * PlayerPrefs keyed by product name.
 */
using UnityEngine;


[RequireComponent(typeof(UnityIAPHandler))]
public class GetUpdatedIAPPrices : MonoBehaviour
{
    private UnityIAPHandler unityIAPscript;

    private void Start ()
    {
        unityIAPscript = GetComponent<UnityIAPHandler>();
        unityIAPscript.OnStoreInitialized += GetPrices;
        unityIAPscript.OnPriceRetrieved += CacheProductPrices;
    }

    private void GetPrices ()
    {
        // Unsubscribing here makes the requests run only on the first initialization event.
        unityIAPscript.OnStoreInitialized -= GetPrices;
        unityIAPscript.RequestPrice("removeAds");
        unityIAPscript.RequestPrice("unlockAll");
    }

    private void CacheProductPrices (string product, string price)
    {
        PlayerPrefs.SetString(product, price);
    }
}
