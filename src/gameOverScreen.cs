/*
 * Shows the end-of-run screen and keeps per-device stats in PlayerPrefs. ShowInterstitial counts
 * deaths in adCount and, when the count reaches 3, shows an interstitial unless paidAds is 1, then
 * hands off to ShowGameOverScreen. That method fills in the score, a rank label and the high
 * score, adds the score to allTime, runs the caller's callback and swaps panels. A new high score
 * also triggers achievement unlocks and a leaderboard report.
 */
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using UnityEngine;

public class gameOverScreen : MonoBehaviour
{
    [SerializeField] private Text scoreText;
    [SerializeField] private Text highScoreText;
    [SerializeField] private Text newHighScoreText;

    [Header("Label")]
    [SerializeField] private Image labelImage;
    [Header("Panel Movers")]
    [SerializeField] private PanelMover scorePanel;
    [SerializeField] private PanelMover gameOverPanel;
    [SerializeField] private PanelMover highScorePanel;
    

    [SerializeField] private Sprite[] highScoreLabels = new Sprite[10];

    private void Start() {
        // Closing an interstitial resets adCount to 0, and the handler is removed in OnDestroy so
        // the manager holds no handler on a destroyed screen.
        IronSourceManager.instance.OnInterstitialClosed += ResetPlayCount;
    }

    private void OnDestroy() {
        IronSourceManager.instance.OnInterstitialClosed -= ResetPlayCount;
    }

    private void ResetPlayCount() {
        PlayerPrefs.SetInt("adCount", 0);
    }


    public void ShowInterstitial(int score, System.Action OnPlayersDeath = null) {
        //ads show every four deaths,
        int adCount = PlayerPrefs.GetInt("adCount", 1);

        // With the default of 1, a fresh install counts to 2, then 3, and shows the ad on its
        // third death. After that the count restarts at 0, so ads follow every fourth death.
        if (adCount >= 3) {
            adCount = 0;
            PlayerPrefs.SetInt("adCount", adCount);
            bool paidFTW = PlayerPrefs.GetInt("paidAds", 0) == 1;
            if (!paidFTW)
                IronSourceManager.ShowInterstitial();

        } else {
            adCount = adCount + 1;

            PlayerPrefs.SetInt("adCount", adCount);
        }

        ShowGameOverScreen(score, OnPlayersDeath);


    }
    public void ShowGameOverScreen(int score, System.Action OnPlayersDeath = null) {
        //set texts
        scoreText.text = score.ToString();
        SetLabel(score);
        SetHighScore(score);

        int allTime = PlayerPrefs.GetInt("allTime", 0);
        allTime += score;

        PlayerPrefs.SetInt("allTime", allTime);

        //this is used to stop the player from certain actions like jumping or refilling health
        OnPlayersDeath?.Invoke();
        scorePanel.MoveOffscreen();
        gameOverPanel.MoveOnscreen();
    }




    private void SetLabel(int score) {
        // Picks one of ten rank sprites by score band, so highScoreLabels needs at least ten
        // entries. For example, 35 fails <30 and passes <39, giving index 3.
        if (score < 10)
            labelImage.sprite = highScoreLabels[0];
        else if (score < 14)
            labelImage.sprite = highScoreLabels[1];
        else if (score < 30)
            labelImage.sprite = highScoreLabels[2];
        else if (score < 39)
            labelImage.sprite = highScoreLabels[3];
        else if (score < 49)
            labelImage.sprite = highScoreLabels[4];
        else if (score < 65)
            labelImage.sprite = highScoreLabels[5];
        else if (score < 85)
            labelImage.sprite = highScoreLabels[6];
        else if (score < 100)
            labelImage.sprite = highScoreLabels[7];
        else if (score < 119)
            labelImage.sprite = highScoreLabels[8];
        else
            labelImage.sprite = highScoreLabels[9];

    }

    private void SetHighScore(int score) {
        // Shows the previous best first, and it is overwritten below only if this run beats it.
        highScoreText.text = PlayerPrefs.GetInt("highScore", 0).ToString();
        newHighScoreText.text = score.ToString();
        // A tie with the stored best returns here, so only a strictly higher score is saved, shown
        // and reported.
        int oldHighScore = PlayerPrefs.GetInt("highScore", 0);
        if (oldHighScore >= score)
            return;


        //save a new high score
        PlayerPrefs.SetInt("highScore", score);
        highScoreText.text = score.ToString();
        //show the new high score box
        highScorePanel.MoveOnscreen();
        //let's try communication with Google Play Achievements and Leaderboards
        GooglePlayAchievements(score);
        // The leaderboard report is sent only when SocialPlatform.Authenticated(true) returns
        // true, and it has no completion callback.
        if (SocialPlatform.Authenticated(true))
            Social.ReportScore(score, "LEADERBOARD_ID_PLACEHOLDER", null);
    }

    public void RateUS() {
        string packageName = "com.nerd.hophopninja";
        string urlToMarket = "market://details?id=" + packageName;
        string urlToStore = "http://play.google.com/store/apps/details?id=" + packageName;
        // Passes the current Android activity and both store URLs to a static Java method, and the
        // using blocks release the JNI wrappers afterwards.
        using (AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
            using AndroidJavaObject unityContext = unity.GetStatic<AndroidJavaObject>("currentActivity");

            using (AndroidJavaClass rateUS = new AndroidJavaClass("com.nerd.androidpnp.SaveSS")) {
                print("attempting to run native code: Rate us");
                rateUS.CallStatic("RateUs", unityContext, urlToMarket, urlToStore);
            }
        }
    }

    private void GooglePlayAchievements(int score) {
        // Thresholds are cumulative, so a score of 60 attempts the first four achievements.
        if (score >= 10)   //Tip top samurai
            UnlockGooglePlayAchievement("tipTopAchievement", "ACHIEVEMENT_TIP_TOP_SAMURAI_ID_PLACEHOLDER");

        if (score >= 30) //Sumo pants samurai
            UnlockGooglePlayAchievement("sumoPantsAchievement", "ACHIEVEMENT_SUMO_PANTS_SAMURAI_ID_PLACEHOLDER");
        if (score >= 40)//wasabi wizard
            UnlockGooglePlayAchievement("wasabiAchievement", "ACHIEVEMENT_WASABI_WIZARD_ID_PLACEHOLDER");

        if (score >= 60) //geisha
            UnlockGooglePlayAchievement("gieshaAchievement", "ACHIEVEMENT_GEISHA_ID_PLACEHOLDER");
        if (score >= 150) //dragon
            UnlockGooglePlayAchievement("dragonAchievement", "ACHIEVEMENT_DRAGON_ID_PLACEHOLDER");
    }

    private void UnlockGooglePlayAchievement(string playerPrefKey, string achievementID) {
        // The saved flag skips achievements already confirmed. It is set only in the success
        // callback, so a failed report is retried after a later qualifying high score.
        if (PlayerPrefs.GetInt(playerPrefKey, 0) == 1)
            return;

        // Progress 100 reports the achievement as fully complete.
        Social.ReportProgress(achievementID, 100, success => {
            if (success) {
                print("Successfully reported achievement");
                PlayerPrefs.SetInt(playerPrefKey, 1);
            } else {
                print("Failed to report achievement");
            }
        });


    }
}
