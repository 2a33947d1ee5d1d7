/*
 * Drives one theme tile in the store, the same way the character tiles work. Start copies the
 * sprite and price from the assigned Theme and subscribes to the shared theme-selection event.
 * Taps go through Selected, and Refresh turns the theme's unlocked and selected flags into a tint
 * and a visible panel. Buying compares the price against the all-time hop count stored under
 * "allTime" in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class ThemeStoreItem : MonoBehaviour 
{
    [Header("Wiggle")]
    [SerializeField]
    private NotEnoughHopsWiggle notEnoughHopsWiggle;

    [Header("Theme")]
    [SerializeField]
    private Theme theme;

    [Header("Components")]
    [SerializeField]
    private Image displaySprite;

    [SerializeField]
    private Image unlockedIcon;

    [SerializeField]
    private Image lockedIcon;

    [SerializeField]
    private Text priceText;

    [Header("Locked / Unlocked Panels")]
    [SerializeField]
    private GameObject lockedPanel;

    [SerializeField]
    private GameObject unlockedPanel;

    [Header("Item Name Text")]
    [SerializeField]
    private Text itemNameText;

    private void Start() 
    {
        SetThemeInfo();
        // Unsubscribed in OnDestroy, so the shared object keeps no handler of a destroyed tile.
        theme.charactersAndThemes.OnNewThemeSelected += CheckNewTheme;
    }

    /// <summary>
    /// Any theme selection repaints this tile from its own flags; the chosen theme itself is not
    /// needed for that.
    /// </summary>
    private void CheckNewTheme(Theme newTheme) 
    {
        Refresh();
    }

    private void OnDestroy() 
    {
        theme.charactersAndThemes.OnNewThemeSelected -= CheckNewTheme;
    }

    private void SetThemeInfo() 
    {
        // The default theme's unlock key is written as 1 every time its tile starts, so it is
        // always owned.
        if (theme.name == "Japan")
        {
            PlayerPrefs.SetInt("Japan_unlocked", 1);
        }

        displaySprite.sprite = theme.storeSprite;
        // The tile and both icons all show the same store sprite.
        unlockedIcon.sprite = lockedIcon.sprite = theme.storeSprite;
        priceText.text = theme.price.ToString();
        Refresh();
    }

    public void ShowItemName() 
    {
        itemNameText.text = theme.name;
    }

    public void Refresh() 
    {
        if (theme.unlocked) 
        {
            // Selected and owned is white; owned only is white at alpha 0.5; locked is black.
            displaySprite.color = theme.selected ? Color.white : new Color(1, 1, 1, .5f);
        }

        else 
        {
            displaySprite.color = Color.black;
        }

        lockedPanel.SetActive(!theme.unlocked);

        unlockedPanel.SetActive(theme.unlocked);
    }

    public void Selected() 
    {
        if (theme.unlocked) 
        {
            Nerd.Analytics.AnalyticsManager.LogClick("Store - " + theme.name + " Selected");
            Select();
        }

        else 
        {
            Unlock();
        }
    }

    private void Unlock()
    {
        int totalHops = PlayerPrefs.GetInt("allTime", 0);

        // With a price of 1000 and 999 hops, the attempt is logged and the tile wiggles; at 1000
        // hops it unlocks.
        if (theme.price > totalHops) 
        {
            Nerd.Analytics.AnalyticsManager.LogClick("Store - " + theme.name + " Attempted To Unlock");
            notEnoughHopsWiggle.Wiggle();
            return;
        }

        // A successful unlock is logged and then selected, which applies the theme at once.
        theme.Unlock();
        Nerd.Analytics.AnalyticsManager.LogClick("Store - " + theme.name + " Unlocked");
        Select();
    }

    private void Select() 
    {
        theme.Select();
        Refresh();
    }
}
