/*
 * Tests a run in the game scene through the GameTest helpers. LoadGame builds the scene and runs
 * half a second, Play passes named events to Program.Play with a tenth of a second between them,
 * and the Host calls Frame, Run, Trigger, Touch and Click step the engine. Assertions read
 * component state, PlayerPrefs and the log captured for the current test. Host.Reset runs before
 * each test, so each one starts from a fresh scene and an empty log.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RunTests : GameTest
{
    /// <summary>
    /// Picks the next gap the player would pass: the enabled blockPoint trigger lowest on screen.
    /// First throws if every one is disabled.
    /// </summary>
    private static Collider2D LowestGap()
    {
        return Object.FindObjectsOfType<Collider2D>().Where(c => c.CompareTag("blockPoint") && c.enabled).OrderBy(c => c.transform.position.y).First();
    }

    [Fact]
    public void TapsJumpGapsAndSamuraiScoreAndAPlatformKills()
    {
        LoadGame();
        jumpControl2 player = Find<jumpControl2>();
        Play("L");
        // The sign of the x scale is the facing. A left tap mirrors the player to -0.15, and a
        // right tap sets it back to 0.15.
        Assert.Equal(-0.15f, player.transform.localScale.x);
        Assert.True(player.jumpParticles.isPlaying);
        Assert.Contains("Sound Manager plays jump", Log);
        Play("R");
        Assert.Equal(0.15f, player.transform.localScale.x);

        Play("gap", "gap", "gap", "gap", "gap");
        // Held before the enemy event so it can be checked afterwards. It is the lowest enemy1
        // collider, the samurai the player meets first.
        Collider2D samurai = Object.FindObjectsOfType<Collider2D>().Where(c => c.CompareTag("enemy1")).OrderBy(c => c.transform.position.y).First();
        Play("enemy");
        // The expected 6 is the five gaps plus the samurai, one point each.
        Assert.Equal("6", player.scoreBoard.text);
        Assert.Equal("6", player.scoreBoardShadow.text);
        Assert.Contains("plays coin", Log);
        Assert.Contains("plays attack", Log);
        // The attack is expected to swap in a sprite whose name is a number from 3 to 7.
        Assert.InRange(int.Parse(player.GetComponent<SpriteRenderer>().sprite.name), 3, 7);
        // Compared with == rather than Assert.Null, so that an object already destroyed counts as
        // null, as with Unity's object equality.
        Assert.True(samurai == null);

        // The camera is expected to shake when the player is killed and to be back at this exact
        // position half a second later.
        Vector3 camera = Camera.main.transform.position;
        Play("platform");
        Assert.True(player.dead);
        Assert.Contains("plays punch", Log);
        Assert.NotEqual(camera, Camera.main.transform.position);
        Host.Run(0.5f);
        Assert.Equal(camera, Camera.main.transform.position);
    }

    [Fact]
    public void OnlyALoneTouchOfALivePlayerJumpsEachGapScoresOnceAndTheEdgesTurnItBack()
    {
        LoadGame();
        jumpControl2 player = Find<jumpControl2>();
        Collider2D body = player.GetComponent<Collider2D>();
        // Two fingers at once. A touch that is not alone must not make a jump.
        Host.Touch(new Vector2(100, 100), new Vector2(900, 100));
        Host.Frame();
        // The mouse is read only on Windows.
        Host.Click(0);
        Host.Frame();
        Assert.DoesNotContain("plays jump", Log);

        Collider2D gap = LowestGap();
        // The same gap is triggered twice on purpose, and the score must rise only once.
        Host.Trigger(body, gap);
        Host.Trigger(body, gap);
        Assert.Equal(1, player.score);

        Rigidbody2D rigidBody = player.GetComponent<Rigidbody2D>();
        // x = 3 with a rightward velocity of 2 is past the edge, so the velocity is expected to
        // flip to -2.
        player.transform.position = new Vector3(3f, -2, 0);
        rigidBody.velocity = new Vector2(2, 0);
        Host.Frame();
        Assert.Equal(-2f, rigidBody.velocity.x);
        // Still outside on the next frame, it keeps heading inward.
        Host.Frame();
        Assert.Equal(-2f, rigidBody.velocity.x);

        // After the first platform kills the player, a second platform gives no second punch, and
        // a tap gives no jump.
        Play("platform", "platform", "L");
        Assert.Equal(1, Count(Log, "plays punch"));
        Assert.DoesNotContain("plays jump", Log);
    }

    [Fact]
    public void AutoMatePlaysByItselfWithItsColliderOff()
    {
        Host.AddScene("Game", 2, () =>
        {
            Program.BuildGame();
            // Set inside the scene's build, so AUTO_MATE is already on before any frame of the
            // run.
            Find<jumpControl2>().AUTO_MATE = true;
        });
        UnityEngine.SceneManagement.SceneManager.LoadScene("Game");
        Host.Run(1f);
        // More than three jumps in one second with no input at all.
        Assert.True(Count(Log, "plays jump") > 3);
        Assert.False(Find<jumpControl2>().GetComponent<Collider2D>().enabled);
    }

    [Fact]
    public void BackgroundObjectsCrossTheScreenAndGoAfterTheirLifetime()
    {
        Load(() =>
        {
            // A bare scene with only the spawner. Left sits at x -5 and Right at x 5.
            backgroundObjects background = Make("Background Objects").AddComponent<backgroundObjects>();
            Host.Set(background, "instantiateLeft", Make("Left").transform);
            Host.Set(background, "instantiateRight", Make("Right").transform);
            Named<Transform>("Left").position = new Vector3(-5, 0, 0);
            Named<Transform>("Right").position = new Vector3(5, 0, 0);
            foreach (string field in new[] { "ninjaStar1", "ninjaStar2", "Obj1", "Obj2", "Obj3", "Obj4", "Obj5", "Obj6" })
            {
                GameObject prefab = Host.Prefab(field);
                // Each prefab gets a Rigidbody2D so the test can read the velocity and spin of the
                // spawned copy.
                prefab.AddComponent<Rigidbody2D>();
                Host.Set(background, field, prefab);
            }
        });
        Host.Run(0.1f);
        // Exactly one object has spawned after the first tenth of a second.
        Rigidbody2D flying = Assert.Single(Object.FindObjectsOfType<Rigidbody2D>());
        // The sign lets one assertion cover both sides. With direction 1 the object starts at Left
        // (-5), moves at +6 and spins at -500. With -1 it is the mirror image.
        float direction = System.Math.Sign(flying.velocity.x);
        Assert.Equal(6f, flying.velocity.x * direction);
        Assert.Equal(-500f * direction, flying.angularVelocity);
        Assert.Equal(-5f * direction, flying.transform.position.x);
        // 2.6 seconds in all. By then the object is expected to be destroyed, which == detects.
        Host.Run(2.5f);
        Assert.True(flying == null);
    }

    [Fact]
    public void ObstaclesSpawnSevenApartUpToTheirMaximumAndAgainWhenTrashed()
    {
        LoadGame();
        Host.Run(1f);
        platformObstacles[] Obstacles() { return Object.FindObjectsOfType<platformObstacles>().OrderBy(o => o.transform.position.y).ToArray(); }
        platformObstacles[] first = Obstacles();
        // After 1.5 seconds there are three obstacles, seven units apart from 20.
        Assert.Equal(new[] { 20f, 27f, 34f }, first.Select(o => o.transform.position.y));
        // The padding widens the gap by 0.4, then 0.3.
        Assert.Equal(-2.9f, first[0].platformLeft.localPosition.x, 4);
        Assert.Equal(-2.8f, first[1].platformLeft.localPosition.x, 4);
        Assert.Equal(2.8f, first[2].platformRight.localPosition.x, 4);

        // Four gaps add four obstacles, up to 62, and the first obstacle's left platform is
        // destroyed.
        Play("gap", "gap", "gap", "gap");
        platformObstacles[] obstacles = Obstacles();
        Assert.Equal(new[] { 20f, 27f, 34f, 41f, 48f, 55f, 62f }, obstacles.Select(o => o.transform.position.y));
        Assert.True(first[0].platformLeft == null);
        // Samurai stand only from firstSamuraiYPos (55) up.
        Assert.Equal(new[] { false, false, false, false, false, true, true }, obstacles.Select(o => Child(o, "Samurai").activeSelf));
    }

    [Fact]
    public void FallingEndsTheRunOnTheGameOverScreen()
    {
        LoadGame();
        Play("gap", "fall");
        // One gap then a fall: score, high score and all-time hops all show 1.
        Assert.Equal("1", Named<Text>("Score Text").text);
        Assert.Equal("1", Named<Text>("High Score Text").text);
        Assert.Equal("1", Named<Text>("All Time Hops").text);
        Assert.Equal(1, PlayerPrefs.GetInt("allTime"));
        // A score of 1 gets the lowest label.
        Assert.Equal("label 0", Named<Image>("Label").sprite.name);
        Assert.False(Find<cameraFollow2>().enabled);
        Assert.Contains("Unity Analytics: Score Score=1", Log);
        Assert.Contains("Social: score 1 on LEADERBOARD_ID_PLACEHOLDER", Log);
        // The fallen player is dead: a tap plays no jump.
        Play("L");
        Assert.DoesNotContain("plays jump", Log);

        // After another second the game over and high score panels have slid in to 0, and the
        // score panel is parked at y -2000.
        Host.Run(1f);
        Assert.Equal(Vector2.zero, Named<RectTransform>("gameOverPanel").anchoredPosition);
        Assert.Equal(Vector2.zero, Named<RectTransform>("highScorePanel").anchoredPosition);
        Assert.Equal(new Vector2(0, -2000), Named<RectTransform>("scorePanel").anchoredPosition);
    }

    [Fact]
    public void TheLabelFollowsTheScoreAndOnlyAHigherScoreIsNew()
    {
        LoadGame();
        gameOverScreen screen = Find<gameOverScreen>();
        // The first new high score reports tip top before the sign-in: refused, so it is not saved.
        screen.ShowGameOverScreen(10);
        Assert.Matches(@"TIP_TOP_SAMURAI_ID_PLACEHOLDER refused[\s\S]*user signed in[\s\S]*score 10 on LEADERBOARD", Log);
        Assert.Equal(0, PlayerPrefs.GetInt("tipTopAchievement"));

        // These pairs pin the label boundaries: 9 and 10 fall on either side of the first step,
        // 118 and 119 on either side of the last.
        foreach ((int score, string label) in new[] { (9, "label 0"), (10, "label 1"), (118, "label 8"), (119, "label 9") })
        {
            screen.ShowGameOverScreen(score);
            Assert.Equal(label, Named<Image>("Label").sprite.name);
        }
        // Two tip top reports in all: the refused one at 10 and one after sign-in, which is saved.
        Assert.Equal(2, Count(Log, "TIP_TOP_SAMURAI_ID_PLACEHOLDER"));
        Assert.Equal(1, PlayerPrefs.GetInt("tipTopAchievement"));
        Assert.Equal(0, PlayerPrefs.GetInt("dragonAchievement"));

        // 119 again is not higher than the saved 119, so no second score report is made.
        screen.ShowGameOverScreen(119);
        Assert.Equal(1, Count(Log, "Social: score 119"));
        Assert.Equal(119, PlayerPrefs.GetInt("highScore"));
        // All-time hops add up every score shown, whether a record or not: 385.
        Assert.Equal(10 + 9 + 10 + 118 + 119 + 119, PlayerPrefs.GetInt("allTime"));
    }

    [Fact]
    public void AnInterstitialComesEveryFourthGameUnlessAdsWerePaid()
    {
        LoadGame();
        gameOverScreen screen = Find<gameOverScreen>();
        for (int game = 1; game <= 7; game++)
            screen.ShowInterstitial(0);
        // Seven game overs give exactly two interstitials.
        Assert.Equal(2, Count(Log, "interstitial shown"));

        // Once ads are paid for, no more are shown and the counter stays at 0.
        PlayerPrefs.SetInt("paidAds", 1);
        for (int game = 8; game <= 11; game++)
            screen.ShowInterstitial(0);
        Assert.Equal(2, Count(Log, "interstitial shown"));
        Assert.Equal(0, PlayerPrefs.GetInt("adCount"));
    }
}
