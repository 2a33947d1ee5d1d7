/*
 * Deactivates its GameObject when the saved "paidAds" flag is nonzero on enable, or when
 * UnityIAPHandler reports any completed purchase, whatever the product.
 */
using System.Collections;
using UnityEngine;

public class DisableIfBoughtAds : MonoBehaviour
{
    private IEnumerator Start()
    {
        yield return new WaitForEndOfFrame();
        UnityIAPHandler.instance.OnPurchaseComplete += CheckPurchasedProduct;
    }

    private void CheckPurchasedProduct(string productID)
    {
        Hide();
    }

    private void OnDestroy()
    {
        UnityIAPHandler.instance.OnPurchaseComplete -= CheckPurchasedProduct;
    }

    private void OnEnable()
    {
        // Default 0 means a missing key keeps the object shown.
        if (PlayerPrefs.GetInt("paidAds", 0) == 0)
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
