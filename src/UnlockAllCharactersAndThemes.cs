/*
 * When the unlockAll product is bought, unlocks every character and theme listed in the assigned
 * CharactersAndThemes asset; other purchases are ignored.
 */
using UnityEngine;


[RequireComponent(typeof(UnityIAPHandler))]
public class UnlockAllCharactersAndThemes : MonoBehaviour
{
    /// <summary>
    /// Must be assigned in the Inspector; its lists drive both unlock loops.
    /// </summary>
    [SerializeField]
    private CharactersAndThemes charactersAndThemes;

    private UnityIAPHandler unityIAPHandler;

    private void Start ()
    {
        unityIAPHandler = GetComponent<UnityIAPHandler>();
        unityIAPHandler.OnPurchaseComplete += CheckIAP;
    }

    private void CheckIAP (string productID)
    {
        if (productID != IAPProduct.unlockAll.ToString())
            return;

        UnlockAllCharacters();
        UnlockAllThemes();
    }

    private void UnlockAllCharacters ()
    {
        // Unlock is called on every entry, including ones already unlocked.
        foreach (Character character in charactersAndThemes.allCharacters)
        {
            character.Unlock();
        }
    }

    private void UnlockAllThemes ()
    {
        foreach (Theme theme in charactersAndThemes.allThemes)
        {
            theme.Unlock();
        }
    }
}
