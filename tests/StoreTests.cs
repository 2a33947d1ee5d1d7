/*
 * Tests the menu store that LoadMenu builds from the shared Catalogue of two characters and two
 * themes. Tile wires each store item to its image, icon, price and panel parts. The tests then buy
 * items with hops, choose themes and run in-app purchases. They check PlayerPrefs, tile colours,
 * labels, the theme background and the log.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class StoreTests : GameTest
{
    // The menu: the store's tiles, the theme background, the hop counter and the purchase buttons.
    private static void LoadMenu()
    {
        Load(() =>
        {
            // Tagged MainCamera so that Camera.main finds it when a theme sets the background
            // colour.
            Make("Main Camera", typeof(Camera)).tag = "MainCamera";
            ThemeSetter setter = Add<ThemeSetter>(Make("Background"), "characterAndThemes", Catalogue);
            foreach (string layer in new[] { "backgroundGradient", "layer1Background", "layer2Background", "layer3Background" })
                Host.Set(setter, layer, Make(layer, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>());
            Text hops = Label("Hops");
            hops.gameObject.AddComponent<DisplayAllTimeHops>();
            Make("Watch Video", typeof(RectTransform), typeof(Button), typeof(WatchV4VC), typeof(DisableIfV4VCNotAvailable));
            // The wiggle moves the hops label, which the test reads back as a RectTransform.
            NotEnoughHopsWiggle wiggle = Add<NotEnoughHopsWiggle>(Make("Wiggle"), "hopAmountGameObject", hops.transform);
            Text selection = Label("Selection");
            Add<DisplayCurrentSelection>(selection.gameObject, "charactersAndThemes", Catalogue);
            GameObject store = Make("Store", typeof(Store));
            foreach (Character character in Catalogue.allCharacters)
                Tile<CharacterStoreItem>(store, "character", character, wiggle, selection);
            foreach (Theme theme in Catalogue.allThemes)
                Tile<ThemeStoreItem>(store, "theme", theme, wiggle, selection);
            Make("Buttons", typeof(BuyIAP), typeof(RestorePurchases), typeof(BannerAdHelper), typeof(Debug_Ads));
            Make("Remove Ads Button", typeof(DisableIfBoughtAds));
            Make("Unlock All Button", typeof(DisableIfBoughtUnlockAll));
            // The default prices $9 and $19 are shown until a cached or store price replaces them.
            Add<DisplayIAPPrice>(Label("Remove Ads Price").gameObject, "product", IAPProduct.removeAds, "defaultPrice", "$9");
            Add<DisplayIAPPrice>(Label("Unlock All Price").gameObject, "product", IAPProduct.unlockAll, "defaultPrice", "$19");
        });
    }

    /// <summary>
    /// Builds one tile under Store, named after the item so Named and Child can find it. Its parts
    /// are set on the tile component's serialized fields by name.
    /// </summary>
    private static void Tile<T>(GameObject store, string field, ScriptableObject item, NotEnoughHopsWiggle wiggle, Text selection) where T : Component
    {
        GameObject tile = Make(item.name);
        tile.transform.parent = store.transform;
        // Every part is parented to the tile, so Child finds it by name.
        GameObject Part(string name, params Type[] components)
        {
            GameObject part = Make(name, components);
            part.transform.parent = tile.transform;
            return part;
        }
        Add<T>(tile, field, item, "notEnoughHopsWiggle", wiggle, "itemNameText", selection,
            "displaySprite", Part("Sprite", typeof(Image)).GetComponent<Image>(),
            "unlockedIcon", Part("Unlocked Icon", typeof(Image)).GetComponent<Image>(),
            "lockedIcon", Part("Locked Icon", typeof(Image)).GetComponent<Image>(),
            "priceText", Part("Price", typeof(Text)).GetComponent<Text>(),
            "lockedPanel", Part("Locked"), "unlockedPanel", Part("Unlocked"));
    }

    /// <summary>
    /// The colour of a tile's Sprite image. The tests expect black while locked, white when
    /// selected, and white at half alpha when unlocked but not selected.
    /// </summary>
    private static Color TileColor(string name) { return Child(Named<Transform>(name), "Sprite").GetComponent<Image>().color; }

    [Fact]
    public void AnAffordableCharacterUnlocksWithoutSpendingAndIsTheNextRunsSkin()
    {
        // Eight empty frames are written under Resources/Skins/Ninja Two in the output folder, so
        // the game scene can load the skin's first frame, two0.
        string skin = Path.Combine(AppContext.BaseDirectory, "Resources", "Skins", "Ninja Two");
        Directory.CreateDirectory(skin);
        for (int i = 0; i < 8; i++)
            File.WriteAllBytes(Path.Combine(skin, "two" + i + ".png"), new byte[0]);
        // Exactly the price of Ninja Two. The tile is still black, since it is locked.
        PlayerPrefs.SetInt("allTime", 50);
        LoadMenu();
        Assert.Equal(Color.black, TileColor("Ninja Two"));

        Named<CharacterStoreItem>("Ninja Two").Selected();
        Assert.Equal(1, PlayerPrefs.GetInt("Ninja Two_unlocked"));
        Assert.Equal("Ninja Two", PlayerPrefs.GetString("charSkin"));
        // Unlocking left the 50 hops untouched.
        Assert.Equal(50, PlayerPrefs.GetInt("allTime"));
        Assert.Equal(Color.white, TileColor("Ninja Two"));
        Assert.Equal(new Color(1, 1, 1, .5f), TileColor("Ninja Willow"));
        Find<DisplayCurrentSelection>().DisplaySelectedCharacter();
        Assert.Equal("Ninja Two", Named<Text>("Selection").text);

        LoadGame();
        Assert.Equal("two0", Find<jumpControl2>().GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void AnItemPricedAboveTheHopsWigglesAndALockedSaveFallsBackToTheFirst()
    {
        // One hop short of the price of 50.
        PlayerPrefs.SetInt("allTime", 49);
        LoadMenu();
        RectTransform hops = (RectTransform)Named<Text>("Hops").transform;
        RectTransform video = (RectTransform)Find<WatchV4VC>().transform;
        Named<CharacterStoreItem>("Ninja Two").Selected();
        Host.Frame();
        Assert.NotEqual(Vector2.zero, hops.anchoredPosition);
        // After one frame the hops label is displaced, and the video button has been moved to the
        // same place.
        Assert.Equal(hops.anchoredPosition, video.anchoredPosition);
        Host.Run(0.5f);
        Assert.Equal(Vector2.zero, hops.anchoredPosition);
        Assert.False(Catalogue.allCharacters[1].unlocked);
        // The failed purchase saved no skin.
        Assert.Equal("", PlayerPrefs.GetString("charSkin"));

        PlayerPrefs.SetString("charSkin", "Ninja Two");
        PlayerPrefs.SetInt("Active_Theme_Index", 1);
        // Reading the selection checks the saved skin and theme. Both are locked, so it falls back
        // to the first of each and writes that back.
        Assert.Same(Catalogue.allCharacters[0], Catalogue.selectedCharacter);
        Assert.Same(Catalogue.allThemes[0], Catalogue.selectedTheme);
        Assert.Equal("Ninja Willow", PlayerPrefs.GetString("charSkin"));
        // The default of 1 shows that 0 was really written, not that the key is missing.
        Assert.Equal(0, PlayerPrefs.GetInt("Active_Theme_Index", 1));
    }

    [Fact]
    public void AnAffordableThemeUnlocksAndColoursTheBackground()
    {
        // Exactly the price of Night.
        PlayerPrefs.SetInt("allTime", 100);
        LoadMenu();
        Named<ThemeStoreItem>("Night").Selected();
        Assert.Equal(1, PlayerPrefs.GetInt("Night_unlocked"));
        Assert.Equal(1, PlayerPrefs.GetInt("Active_Theme_Index"));
        Assert.Equal(new Color(0, 0, 0.5f), Camera.main.backgroundColor);
        Assert.Equal("moon", Named<SpriteRenderer>("layer1Background").sprite.name);
        // Japan is unlocked but no longer selected, so it turns half transparent.
        Assert.Equal(new Color(1, 1, 1, .5f), TileColor("Japan"));
        Find<DisplayCurrentSelection>().DisplaySelectedTheme();
        Assert.Equal("Night", Named<Text>("Selection").text);
    }

    [Fact]
    public void APaidUnlockAllUnlocksEverythingHidesTheButtonsAndIsLogged()
    {
        LoadMenu();
        // A tenth of a second lets the store answer first, as the price test shows.
        Host.Run(0.1f);
        UnityPurchasing.MarkPaidByTest("unlockAll");
        Find<BuyIAP>().UnlockAll();
        Host.Frame();
        // Unlock all also removes ads.
        Assert.Equal(1, PlayerPrefs.GetInt("paidAds"));
        Assert.Equal(1, PlayerPrefs.GetInt("unlockAllBought"));
        Assert.Contains("ironSource: banner hidden", Log);
        Assert.True(Catalogue.allCharacters[1].unlocked && Catalogue.allThemes[1].unlocked);
        Assert.Null(Find<DisableIfBoughtAds>());
        Assert.Null(Find<DisableIfBoughtUnlockAll>());
        Assert.False(Child(Named<Transform>("Ninja Two"), "Locked").activeSelf);
        // The purchase is logged at the store's price.
        Assert.Contains("Unity Analytics: unlockAll Price=$1.99", Log);
    }

    [Fact]
    public void UnpaidPurchasesChangeNothingAndARestoreIsNotLoggedAsBought()
    {
        LoadMenu();
        Find<BuyIAP>().UnlockAll();
        Find<BuyIAP>().RemoveAds();
        Find<RestorePurchases>().Restore();
        Host.Frame();
        // Neither purchase is paid for, so both are declined, and nothing changes.
        Assert.Equal(2, Count(Log, "declined"));
        Assert.Equal(0, PlayerPrefs.GetInt("paidAds"));
        Assert.False(Catalogue.allCharacters[1].unlocked);
        Assert.NotNull(Find<DisableIfBoughtAds>());

        // Only removeAds is paid for, so the restore removes ads but keeps the unlock all button.
        UnityPurchasing.MarkPaidByTest("removeAds");
        Find<RestorePurchases>().Restore();
        Host.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("paidAds"));
        Assert.Null(Find<DisableIfBoughtAds>());
        Assert.NotNull(Find<DisableIfBoughtUnlockAll>());
        // A restore is not logged as a purchase with a price.
        Assert.DoesNotContain("Price=", Log);
    }

    [Fact]
    public void APriceShowsCachedOrDefaultThenTheStoresAndIsCached()
    {
        PlayerPrefs.SetString("removeAds", "5 EUR");
        LoadMenu();
        // The cached price is shown first. With nothing cached for unlock all, its default
        // appears.
        Assert.Equal("5 EUR", Named<Text>("Remove Ads Price").text);
        Assert.Equal("$19", Named<Text>("Unlock All Price").text);
        Host.Run(0.1f);
        Assert.Equal("$0.99", Named<Text>("Remove Ads Price").text);
        Assert.Equal("$1.99", Named<Text>("Unlock All Price").text);
        // The store's price replaces the default and is cached under the product's name.
        Assert.Equal("$1.99", PlayerPrefs.GetString("unlockAll"));
    }
}
