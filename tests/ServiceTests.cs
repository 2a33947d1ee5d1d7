/*
 * Tests the services that the boot scene keeps across scenes (ads, music, analytics) and the small
 * menu and link scripts. Each test builds a tiny scene with Load or LoadGame, drives a script
 * directly, and checks PlayerPrefs, component state and the log. The log holds the Android plugin
 * calls as class.method(arguments), the Social and Analytics reports, and the ad messages.
 */
using System.Linq;
using Nerd.Analytics;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ServiceTests : GameTest
{
    [Fact]
    public void ARewardedVideoAdds100HopsWithTheMusicMutedWhileItPlays()
    {
        Load(() =>
        {
            Label("Hops").gameObject.AddComponent<DisplayAllTimeHops>();
            Make("Ads", typeof(Debug_Ads), typeof(BannerAdHelper));
        });
        bool mutedWhilePlaying = false;
        // The probe runs inside the reward event, so it catches the mute state while the video is
        // still playing.
        System.Action probe = () => mutedWhilePlaying = bgmManager.instance.BGM.mute && bgmManager.instance.BGM2.mute;
        IronSourceManager.instance.OnV4VCRewarded += probe;
        Find<Debug_Ads>().ShowV4VC();
        // Removed again because IronSourceManager.instance is booted once and outlives this test.
        // Left attached, the probe would run in later tests.
        IronSourceManager.instance.OnV4VCRewarded -= probe;
        Assert.True(mutedWhilePlaying);
        Assert.False(bgmManager.instance.BGM.mute);
        // PlayerPrefs start empty, so the reward alone makes 100, and the hops label follows it.
        Assert.Equal(100, PlayerPrefs.GetInt("allTime"));
        Assert.Equal("100", Named<Text>("Hops").text);
        Assert.Contains("Unity Analytics: Rewarded Video - Rewarded", Log);

        Find<BannerAdHelper>().ShowBannerAds();
        PlayerPrefs.SetInt("paidAds", 1);
        Find<BannerAdHelper>().ShowBannerAds();
        // Only the first banner request shows one. After paidAds is set, the second request shows
        // nothing.
        Assert.Equal(1, Count(Log, "banner shown"));
    }

    [Fact]
    public void TheVideoButtonFollowsAvailabilityAClosedInterstitialResetsTheCountAndThePromoHidesTheBannerOnce()
    {
        Load(() =>
        {
            Make("Game Over", typeof(gameOverScreen));
            Make("Watch Video", typeof(Button), typeof(DisableIfV4VCNotAvailable));
            Make("Ads", typeof(Debug_Ads));
            Make("Promo", typeof(KBL_PanelManager));
        });
        Button watch = Find<DisableIfV4VCNotAvailable>().GetComponent<Button>();
        Assert.True(watch.interactable);
        // The button follows the availability event directly, with no frame in between.
        IronSourceEvents.onRewardedVideoAvailabilityChangedEvent(false);
        Assert.False(watch.interactable);
        IronSourceEvents.onRewardedVideoAvailabilityChangedEvent(true);
        Assert.True(watch.interactable);

        PlayerPrefs.SetInt("adCount", 2);
        Find<Debug_Ads>().ShowInterstitial();
        // The default of 2 tells a reset to 0 apart from a deleted key, which would read back as
        // 2.
        Assert.Equal(0, PlayerPrefs.GetInt("adCount", 2));
        Assert.Contains("Unity Analytics: Interstitial - Closed", Log);

        // The promo video shows once a run: the next one gives the banner back at once.
        Assert.Contains("Video Seen", Log);
        Assert.Contains("banner hidden", Log);
        SceneManager.LoadScene("Test");
        Host.Frame();
        // The promo panel manager built into the reloaded scene is gone after a single frame.
        Assert.Null(Find<KBL_PanelManager>());
        Assert.Contains("banner shown", Log);
    }

    [Fact]
    public void TheSoundTogglesFlipSaveAndMute()
    {
        Load(() =>
        {
            Make("Menu SFX", typeof(AudioSource), typeof(menuSFX));
            // The four toggle images are set on the serialized fields by name.
            Add<AudioSettings>(Make("Settings"), "soundOn", Image("Sound On"), "soundOff", Image("Sound Off"),
                "musicOn", Image("Music On"), "musicOff", Image("Music Off"));
        });
        AudioSettings settings = Find<AudioSettings>();
        AudioSource sfx = Find<menuSFX>().GetComponent<AudioSource>();
        settings.SFXsettings();
        // The default of 1 makes sure a 0 was really saved. The first toggle turns the sound off
        // and shows the off image.
        Assert.Equal(0, PlayerPrefs.GetInt("SFXOn", 1));
        Assert.True(sfx.mute);
        Assert.False(Named<Image>("Sound On").enabled);
        Assert.True(Named<Image>("Sound Off").enabled);
        settings.SFXsettings();
        Assert.Equal(1, PlayerPrefs.GetInt("SFXOn"));
        Assert.False(sfx.mute);

        settings.MusicSettings();
        Assert.Equal(0, PlayerPrefs.GetInt("musicOn", 1));
        // The music toggle mutes both tracks of the music manager from the boot scene.
        Assert.True(bgmManager.instance.BGM.mute && bgmManager.instance.BGM2.mute);
        Assert.False(Named<Image>("Music On").enabled);
        settings.MusicSettings();
        Assert.Equal(1, PlayerPrefs.GetInt("musicOn"));
        Assert.False(bgmManager.instance.BGM.mute || bgmManager.instance.BGM2.mute);
    }

    private static Image Image(string name) { return Make(name, typeof(Image)).GetComponent<Image>(); }

    [Fact]
    public void TheDeathTrackPlaysAfterDeathUntilTheGameSceneLoadsAgainWithOneMusicObject()
    {
        // Sound effects are off before the game loads, so the jump is logged as muted.
        PlayerPrefs.SetInt("SFXOn", 0);
        LoadGame();
        bgmManager music = bgmManager.instance;
        Play("L", "platform");
        Assert.Contains("plays jump (muted)", Log);
        // After death the first track is muted and the second, the death track, plays.
        Assert.True(music.BGM.mute);
        Assert.False(music.BGM2.mute);

        LoadGame();
        // Loading the game scene again keeps the same music manager, with no duplicate, and swaps
        // the tracks back.
        Assert.Same(music, bgmManager.instance);
        Assert.Single(Object.FindObjectsOfType<bgmManager>());
        Assert.False(music.BGM.mute);
        Assert.True(music.BGM2.mute);
    }

    [Fact]
    public void AButtonLogsItsEventOnceToBothPlatformsAndAnEmptyOneNothing()
    {
        Load(() =>
        {
            Add<LogButton>(Make("Play", typeof(Button)), "buttonEvent", "Play Pressed");
            Make("Silent", typeof(Button), typeof(LogButton));
            // A second AnalyticsManager is expected to remove itself, leaving one.
            Make("Second Analytics", typeof(AnalyticsManager));
        });
        foreach (IPointerUpHandler button in Object.FindObjectsOfType<LogButton>())
            button.OnPointerUp(new PointerEventData());
        Assert.Equal(1, Count(Log, "Unity Analytics: Play Pressed"));
        Assert.Equal(1, Count(Log, "Google Analytics: event Button Press / Click / Play Pressed / 1"));
        // "Button Press" occurs once in the whole log, so the button with no event name logs
        // nothing.
        Assert.Equal(1, Count(Log, "Button Press"));
        Assert.Single(Object.FindObjectsOfType<AnalyticsManager>());
    }

    [Fact]
    public void ScenesLoadHoldResetAndPressTheStoreButtonAsTold()
    {
        // Set to false first, because a static field keeps its value from earlier tests.
        ShowUnlockCharcterPanel.shouldShowStore = false;
        int presses = 0;
        Host.AddScene("Menu", 1, () =>
        {
            Make("Store Button", typeof(Button), typeof(CheckIfStoreShouldBeOpened)).GetComponent<Button>().onClick.AddListener(() => presses++);
            Make("Release Only", typeof(DestroyIfRelease));
            Make("Reset", typeof(Debug_ResetAll));
            Add<LoadSceneAsync>(Make("Loader"), "sceneName", "Menu");
        });
        Load(() => Add<LoadScene>(Make("Back"), "sceneName", "Menu"));
        // Goes from the Test scene to Menu. After one frame, the store flag is set but the store
        // button has not been pressed yet.
        Find<LoadScene>().Load();
        Host.Frame();
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Assert.Contains("Unity Analytics: Scene - Menu Screen", Log);
        Assert.Null(Find<DestroyIfRelease>());
        Assert.Equal(0, presses);
        Assert.True(ShowUnlockCharcterPanel.shouldShowStore);

        PlayerPrefs.SetInt("highScore", 5);
        Find<Debug_ResetAll>().Reset();
        Host.Frame();
        // The frame after Reset, the saved high score is gone and the store button has been
        // pressed once.
        Assert.Equal(0, PlayerPrefs.GetInt("highScore"));
        Assert.Equal(1, presses);

        Debug_ResetAll reset = Find<Debug_ResetAll>();
        Host.Run(0.2f);
        // For 0.2 seconds the scene is not replaced, so the same reset object remains.
        Assert.Same(reset, Find<Debug_ResetAll>());
        Find<LoadSceneAsync>().LoadScene();
        Host.Run(0.1f);
        // The asynchronous load replaced the scene, so the old reset object is destroyed, and the
        // store button was pressed again.
        Assert.True(reset == null);
        Assert.Contains("Unity Analytics: Scene - Game Screen", Log);
        Assert.Equal(2, presses);
    }

    [Fact]
    public void PromosAndLinksReachTheAndroidPluginWithTheirStoreAddresses()
    {
        Load(() =>
        {
            ConfirmDownload panel = Make("Confirm").AddComponent<ConfirmDownload>();
            // Seven icons and titles, so indices 0 to 6 are valid and 7 is one past the end.
            panel.icons = Enumerable.Range(0, 7).Select(i => Make("Icon " + i)).ToArray();
            panel.titles = Enumerable.Range(0, 7).Select(i => "Game " + i).ToArray();
            panel.title = Label("Title");
            Make("Links", typeof(GotoWebsite), typeof(KBL_OpenStorePage), typeof(gameOverScreen));
        });
        ConfirmDownload confirm = Find<ConfirmDownload>();
        confirm.Open(4);
        Assert.True(confirm.icons[4].activeSelf);
        Assert.False(confirm.icons[0].activeSelf);
        Assert.Equal("Game 4", confirm.title.text);
        confirm.Confirm();
        Assert.False(confirm.gameObject.activeSelf);
        // The exact plugin call as logged: the class, the method, then the current activity and
        // the two store addresses, joined by commas.
        string download = "com.nerd.simpleplugin.SocialFunctions.DownloadGame(com.unity3d.player.UnityPlayer.currentActivity, "
            + "market://details?id=com.Nerd.KickballLegend, http://play.google.com/store/apps/details?id=com.Nerd.KickballLegend)";
        Assert.Equal(1, Count(Log, download));
        // Opening the store page makes the same download call.
        Find<KBL_OpenStorePage>().Open();
        Assert.Equal(2, Count(Log, download));
        // Index 7 is outside the seven games and makes no call.
        ConfirmDownload.OpenIndex(7);
        Assert.Equal(2, Count(Log, "DownloadGame"));

        Find<GotoWebsite>().Rate();
        Assert.Contains("com.nerd.androidpnp.SaveSS.RateUs(com.unity3d.player.UnityPlayer.currentActivity, market://details?id=com.Nerd.HopHopNinja, "
            + "http://play.google.com/store/apps/details?id=com.Nerd.HopHopNinja)", Log);
        Find<gameOverScreen>().RateUS();
        // The game over screen uses a lowercase package id, checked only up to the first address.
        Assert.Contains("RateUs(com.unity3d.player.UnityPlayer.currentActivity, market://details?id=com.nerd.hophopninja, ", Log);
        Find<GotoWebsite>().SocialMedia("facebook");
        Assert.Contains("com.Nerd.NerdAndroidPlugin.Social.OpenNerdSocialPage(facebook)", Log);
    }

    [Fact]
    public void FacebookInitialisesThenActivatesTheApp()
    {
        Load(() => Make("Facebook", typeof(FacebookSDK)));
        // InRange from 0 checks that initialisation was logged at all and no later than the
        // activation.
        Assert.InRange(Log.IndexOf("Facebook: initialised"), 0, Log.IndexOf("Facebook: app activated"));
    }
}
