/*
 * Drives one character tile in the store. Start fills the sprites and price from the assigned
 * Character, then subscribes to the shared character-selection event so every tile repaints
 * whenever any character is chosen. A tap goes through Selected, which either selects an owned
 * character or tries to buy it against the all-time hop count stored under "allTime" in
 * PlayerPrefs. Refresh turns the unlocked and selected flags into a tint and a visible panel, and
 * is also called from outside after purchases.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterStoreItem : MonoBehaviour 
{
    [Header("Wiggle")]
    [SerializeField]
    private NotEnoughHopsWiggle notEnoughHopsWiggle;

    [Header("Character")]
    [SerializeField]
    private Character character;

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
        SetCharacterInfo();
        // The handler is removed again in OnDestroy, so the shared object holds no reference to a
        // destroyed tile.
        character.charactersAndThemes.OnNewCharacterSelected += CheckNewCharacter;
    }

    /// <summary>
    /// Ignores which character was picked; each tile re-reads its own flags, so the old selection
    /// dims and the new one brightens.
    /// </summary>
    private void CheckNewCharacter(Character newCharacter) 
    {
        Refresh();
    }

    private void OnDestroy() 
    {
        character.charactersAndThemes.OnNewCharacterSelected -= CheckNewCharacter;
    }

    private void SetCharacterInfo()
    {
        // The default character's unlock key is written as 1 every time its tile starts, so it is
        // always owned.
        if (character.name == "Ninja Willow")
        {
            PlayerPrefs.SetInt("Ninja Willow_unlocked", 1);
        }

        displaySprite.sprite = character.firstFrame;
        // Both icons show the same store icon; only the active panel decides which one is visible.
        unlockedIcon.sprite = lockedIcon.sprite = character.storeIcon;
        priceText.text = character.price.ToString();
        Refresh();
    }

    public void ShowItemName() 
    {
        itemNameText.text = character.name;
    }

    public void Refresh() 
    {
        if (character.unlocked) 
        {
            // Owned and selected is full white; owned but not selected is white at alpha 0.5; not
            // owned falls to solid black below.
            displaySprite.color = character.selected ? Color.white : new Color(1, 1, 1, .5f);
        }

        else 
        {
            displaySprite.color = Color.black;
        }

        lockedPanel.SetActive(!character.unlocked);

        unlockedPanel.SetActive(character.unlocked);
    }

    public void Selected() 
    {
        if (character.unlocked) 
        {
            Nerd.Analytics.AnalyticsManager.LogClick("Store - " + character.name + " Selected");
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

        // Example: a price of 500 with 300 all-time hops is refused and wiggles, while a price of
        // 300 with 300 hops passes, because only a strictly higher price is refused.
        if (character.price > totalHops) 
        {
            Nerd.Analytics.AnalyticsManager.LogClick("Store - " + character.name + " Attempted To Unlock");
            notEnoughHopsWiggle.Wiggle();
            return;
        }

        // A successful unlock is followed by Select, so buying also equips the character.
        character.Unlock();
        Nerd.Analytics.AnalyticsManager.LogClick("Store - " + character.name + " Unlocked");
        Select();
    }

    private void Select() 
    {
        character.Select();
        Refresh();
    }
}
