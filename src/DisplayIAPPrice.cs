/*
 * Shows a product's price in this object's Text: the price cached in PlayerPrefs under the
 * product's name, or the serialized default when none is cached, and any price UnityIAPHandler
 * reports for the same product.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class DisplayIAPPrice : MonoBehaviour
{
    private Text priceText;
    [SerializeField] private IAPProduct product;
    [SerializeField] private string defaultPrice;

    private IEnumerator Start()
    {
        priceText = GetComponent<Text>();
        string cachedPrice = PlayerPrefs.GetString(product.ToString(), string.Empty);

        yield return new WaitForEndOfFrame();
        UnityIAPHandler.instance.OnPriceRetrieved += SetIAPPrice;
        UnityIAPHandler.instance.RequestPrice(product.ToString());

        if (string.IsNullOrEmpty(cachedPrice))
        {
            cachedPrice = defaultPrice;
        }
        SetIAPPrice(product.ToString(),cachedPrice);
    }

    private void SetIAPPrice(string pro, string price)
    {
        // Prices for other products arrive on the same event and are ignored.
        if (product.ToString() != pro)
        {
            return;
        }
        priceText.text = price;
    }

    private void OnDestroy()
    {
        UnityIAPHandler.instance.OnPriceRetrieved -= SetIAPPrice;
    }
}
