/*
 * Deactivates its GameObject once the unlock-all product is owned: on enable if the saved
 * "unlockAllBought" flag is nonzero, and when UnityIAPHandler reports a completed purchase whose
 * ID matches the name of IAPProduct.unlockAll.
 */
using System.Collections;
using UnityEngine;

public class DisableIfBoughtUnlockAll : MonoBehaviour
{
    private IEnumerator Start()
    {
        yield return new WaitForEndOfFrame();
        UnityIAPHandler.instance.OnPurchaseComplete += CheckPurchasedProduct;
    }

    private void CheckPurchasedProduct(string productID)
    {
        // Other purchases leave the object active.
        if (productID != IAPProduct.unlockAll.ToString())
        {
            return;
        }
        Hide();
    }

    private void OnDestroy()
    {
        UnityIAPHandler.instance.OnPurchaseComplete -= CheckPurchasedProduct;
    }

    private void OnEnable()
    {
        if (PlayerPrefs.GetInt("unlockAllBought", 0) == 0)
        {
            return;
        }
        Hide();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
