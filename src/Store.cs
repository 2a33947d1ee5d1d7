/*
 * Repaints every theme and character tile under this store when the unlock-all product is bought.
 * This lets the tiles show their new owned state without reopening the store.
 */
using System.Collections;
using UnityEngine;

public class Store : MonoBehaviour 
{
    private IEnumerator Start() 
    {
        yield return new WaitForEndOfFrame();
        UnityIAPHandler.instance.OnPurchaseComplete += CheckIAP;
    }

    private void CheckIAP(string productID) 
    {
        // Products are matched by the enum member's name; every other purchase is ignored here.
        if (productID != IAPProduct.unlockAll.ToString()) 
        {
            return;
        }

        StartCoroutine(RefreshItems());
    }

    private IEnumerator RefreshItems() 
    {
        // The repaint is deferred to the end of the frame rather than run inside the purchase
        // callback.
        yield return new WaitForEndOfFrame();

        // Passing true includes tiles on inactive objects, so hidden store pages are refreshed
        // too.
        ThemeStoreItem[] allThemeItems = GetComponentsInChildren<ThemeStoreItem>(true);
        foreach (ThemeStoreItem themeItem in allThemeItems) 
        {
            themeItem.Refresh();
        }

        CharacterStoreItem[] allCharacterItems = GetComponentsInChildren<CharacterStoreItem>(true);
        foreach (CharacterStoreItem characterItem in allCharacterItems) 
        {
            characterItem.Refresh();
        }
    }

    private void OnDestroy() 
    {
        UnityIAPHandler.instance.OnPurchaseComplete -= CheckIAP;
    }
}
