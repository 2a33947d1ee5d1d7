/*
 * Listens for completed purchases on the sibling IAP handler and records them in PlayerPrefs.
 */
using UnityEngine;

[RequireComponent(typeof(UnityIAPHandler))]
public class BoughtIAPProduct : MonoBehaviour
{
    private UnityIAPHandler unityIAPHandler;

    private void Start ()
    {
        unityIAPHandler = GetComponent<UnityIAPHandler>();
        unityIAPHandler.OnPurchaseComplete += CheckIAP;
    }

    private void CheckIAP (string productID)
    {
        // Runs for every product ID, so buying either product also removes ads; only unlockAll
        // sets the extra flag.
        PlayerPrefs.SetInt("paidAds", 1); //has paid for ad removal
        IronSourceManager.HideBanner();

        if (productID == IAPProduct.unlockAll.ToString())
            PlayerPrefs.SetInt("unlockAllBought", 1); // bought unlock all package/features
    }
}
