/*
 * Keeps one persistent Unity IAP listener: Start registers removeAds and unlockAll as
 * non-consumables under their enum names and starts initialization, and OnInitialized stores the
 * controller and extensions every later call needs. Until then Buy and RestorePurchases only log,
 * while RequestPrice waits in a coroutine and then answers through OnPriceRetrieved. Purchases and
 * restores both end in ProcessPurchase, which raises OnPurchaseComplete with the product id;
 * userRequestedBuy tells its handlers whether the player asked for it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Buys and restores the IAPProduct items through Unity IAP. Prices are answered and purchases
/// reported through the actions below.
/// </summary>
public class UnityIAPHandler : MonoBehaviour, IStoreListener
{
    public static UnityIAPHandler instance;
    //true while a purchase the player asked for is under way
    public static bool userRequestedBuy;

    public System.Action OnStoreInitialized;
    public System.Action<string, string> OnPriceRetrieved;
    public System.Action<string> OnPurchaseComplete;

    private IStoreController storeController;
    private IExtensionProvider storeExtensions;

    private void Awake()
    {
        // Only the first instance survives scene loads, as bgmManager does.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    private void Start()
    {
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        builder.AddProduct(IAPProduct.removeAds.ToString(), ProductType.NonConsumable);
        builder.AddProduct(IAPProduct.unlockAll.ToString(), ProductType.NonConsumable);
        UnityPurchasing.Initialize(this, builder);
    }

    public void RequestPrice(string product)
    {
        StartCoroutine(SendPrice(product));
    }

    /// <summary>
    /// The price comes on a later frame, once the store is ready.
    /// </summary>
    private IEnumerator SendPrice(string product)
    {
        // The do-while always yields at least one frame, so OnPriceRetrieved is never raised
        // inside RequestPrice, even when the store is already ready.
        do
        {
            yield return null;
        } while (storeController == null);

        OnPriceRetrieved?.Invoke(product, storeController.products.WithID(product).metadata.localizedPriceString);
    }

    public void BuyUnlockAll()
    {
        Buy(IAPProduct.unlockAll.ToString());
    }

    public void BuyRemoveAds()
    {
        Buy(IAPProduct.removeAds.ToString());
    }

    private void Buy(string product)
    {
        if (storeController == null)
        {
            Debug.Log("Store not ready, can't buy " + product);
            return;
        }

        // Set before InitiatePurchase because the store may answer inside the call;
        // ProcessPurchase or OnPurchaseFailed clears it again.
        userRequestedBuy = true;
        storeController.InitiatePurchase(product);
    }

    public void RestorePurchases()
    {
        if (storeExtensions == null)
        {
            Debug.Log("Store not ready, can't restore");
            return;
        }

        //restored purchases were not asked for now
        userRequestedBuy = false;
        // Restored products come back through ProcessPurchase, one call each; the callback only
        // logs.
        storeExtensions.GetExtension<IAppleExtensions>().RestoreTransactions(result => Debug.Log("Restore finished: " + result));
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        storeController = controller;
        storeExtensions = extensions;
        OnStoreInitialized?.Invoke();
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("Store failed to initialize: " + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        // Raised before the flag is cleared, so handlers still see userRequestedBuy true for a buy
        // the player started. Complete tells Unity IAP the purchase is handled and need not be
        // delivered again.
        OnPurchaseComplete?.Invoke(e.purchasedProduct.definition.id);
        userRequestedBuy = false;
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        Debug.Log("Purchase of " + product.definition.id + " failed: " + reason);
        userRequestedBuy = false;
    }
}
