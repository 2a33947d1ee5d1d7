// The start: a console host that does the Unity player's part for the game scene on the engine
// stand-in. It builds the scene as the editor would have laid it out, runs its frames and plays the
// events given as arguments: L, R (a touch on the left or right half), gap, enemy, platform, fall and
// again (see README.md).
using System;
using System.Linq;
using Nerd.Analytics;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    static void Main(string[] args)
    {
        // Registers BuildGame under the scene name that the next line loads and that the Play
        // Again button's sceneName holds.
        Host.AddScene("Game", 2, BuildGame);
        SceneManager.LoadScene("Game");
        // Frames run before the first event, so the scene's scripts have started before Play looks
        // them up.
        Host.Run(0.5f);
        foreach (string e in args)
        {
            // Each argument is one event; a short run of frames after it lets the game react
            // before the score board is printed.
            Play(e);
            Host.Run(0.1f);
            Console.WriteLine("> " + e + ": score board " + Find<jumpControl2>().scoreBoard.text);
            // Only a fall ends the run: the trash collector hands the player's score to the game
            // over screen, whose labels are read here.
            if (e == "fall")
                Console.WriteLine("> game over: score " + Named<Text>("Score Text").text + ", high score " + Named<Text>("High Score Text").text
                    + ", all-time hops " + Find<DisplayAllTimeHops>().GetComponent<Text>().text);
        }
    }

    public static void Play(string e)
    {
        // Looked up on each call rather than kept, so these are the current scene's objects.
        Collider2D player = Find<jumpControl2>().GetComponent<Collider2D>();
        Collider2D trash = Find<trashCollector>().GetComponent<Collider2D>();
        // The lowest obstacle whose gap has not been passed.
        platformObstacles next = UnityEngine.Object.FindObjectsOfType<platformObstacles>().OrderBy(o => o.transform.position.y)
            .FirstOrDefault(o => o.GetComponentsInChildren<Collider2D>().Any(c => c.CompareTag("blockPoint") && c.enabled));
        switch (e)
        {
            case "L":
            case "R":
                // A touch at a quarter or three quarters of the screen width, at mid height: on an
                // 800 by 600 screen, L lands at (200, 300) and R at (600, 300).
                Host.Touch(new Vector2(Screen.width * (e == "L" ? 0.25f : 0.75f), Screen.height / 2));
                break;
            // If no obstacle still has an enabled blockPoint, next is null, and this case and the
            // platform case throw.
            case "gap":
                // The player passes the gap's blockPoint trigger; then both platforms of that
                // obstacle enter the trash collector, which destroys each and lowers the
                // Instantiator's blockCount by one, as when they drop below the camera.
                Host.Trigger(player, next.GetComponentsInChildren<Collider2D>().First(c => c.CompareTag("blockPoint")));
                Host.Trigger(next.platformLeft.GetComponent<Collider2D>(), trash);
                Host.Trigger(next.platformRight.GetComponent<Collider2D>(), trash);
                break;
            case "enemy":
                // None stands below firstSamuraiYPos, so early on there may be none to hit.
                Collider2D samurai = UnityEngine.Object.FindObjectsOfType<Collider2D>().Where(c => c.CompareTag("enemy1")).OrderBy(c => c.transform.position.y).FirstOrDefault();
                if (samurai != null)
                    Host.Trigger(player, samurai);
                break;
            case "platform":
                // Reports the player touching the left platform of the next obstacle.
                Host.Trigger(player, next.platformLeft.GetComponent<Collider2D>());
                break;
            case "fall":
                // Reaching the trash collector marks the player dead and opens the game over
                // screen with the player's score.
                Host.Trigger(player, trash);
                break;
            case "again":
                // Clicks Play Again, whose onClick BuildGame wired to LoadScene.Load.
                Find<LoadScene>().GetComponent<Button>().onClick.Invoke();
                break;
            default:
                // Any other argument stops the run with this exception.
                throw new ArgumentException("unknown event " + e);
        }
    }

    static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }
    /// <summary>
    /// Matches by GameObject name; First throws InvalidOperationException when no such object
    /// exists.
    /// </summary>
    static T Named<T>(string name) where T : Component { return UnityEngine.Object.FindObjectsOfType<T>().First(c => c.name == name); }

    /// <summary>
    /// With no parent the object stays at the scene root.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, string tag = "Untagged", params Type[] components)
    {
        GameObject g = new GameObject(name, components) { tag = tag };
        g.transform.parent = parent;
        return g;
    }

    static Text Label(string name, string text = "")
    {
        Text label = Make(name, null, "Untagged", typeof(RectTransform), typeof(Text)).GetComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// Creates every object the Game scene needs, filling private serialized fields through
    /// Host.Set by their names as strings, so each string must match a field name exactly.
    /// </summary>
    public static void BuildGame()
    {
        GameObject player = Make("Player", null, "Player", typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(BoxCollider2D));
        player.transform.position = new Vector3(0, -2, 0);
        jumpControl2 jump = player.AddComponent<jumpControl2>();
        jump.scoreBoard = Label("Score Board", "0");
        jump.scoreBoardShadow = Label("Score Board Shadow", "0");
        jump.jumpParticles = Make("Jump Particles", null, "Untagged", typeof(ParticleSystem), typeof(Renderer)).GetComponent<ParticleSystem>();
        jump.skyParticles1 = Make("Sky Particles");

        // Tagged MainCamera so Camera.main finds it.
        GameObject cam = Make("Main Camera", null, "MainCamera", typeof(Camera), typeof(CameraShake));
        cam.transform.position = new Vector3(0, 0, -10);
        cam.AddComponent<cameraFollow2>().target = player.transform;
        // A child of the camera, so it follows it: 7 units below its centre, and local z 10 puts
        // it at world z 0 with the camera at z -10. With an orthographicSize of 5 the view reaches
        // 5 units below the centre, so the collector waits 2 units under the bottom edge.
        GameObject trash = Make("Trash Collector", cam.transform, "Untagged", typeof(BoxCollider2D));
        trash.transform.localPosition = new Vector3(0, -7, 10);
        trashCollector collector = trash.AddComponent<trashCollector>();

        // The obstacle prefab: the platforms on either side of the gap, and its samurai.
        GameObject prefab = Host.Prefab("Platform Obstacles");
        platformObstacles obstacles = prefab.AddComponent<platformObstacles>();
        // The platforms sit 2.5 units either side of the prefab's origin, tagged platform so the
        // trash collector destroys them; the gap and the samurai stay at the origin.
        obstacles.platformLeft = Make("Platform Left", prefab.transform, "platform", typeof(BoxCollider2D)).transform;
        obstacles.platformLeft.localPosition = new Vector3(-2.5f, 0, 0);
        obstacles.platformRight = Make("Platform Right", prefab.transform, "platform", typeof(BoxCollider2D)).transform;
        obstacles.platformRight.localPosition = new Vector3(2.5f, 0, 0);
        Make("Gap", prefab.transform, "blockPoint", typeof(BoxCollider2D));
        // Fills platformObstacles' private samurai field, which Spawn shows or hides.
        Host.Set(obstacles, "samurai", Make("Samurai", prefab.transform, "enemy1", typeof(BoxCollider2D)));
        Host.Set(Make("Instantiator").AddComponent<Instantiator>(), "platforms", obstacles);

        soundManager sounds = Make("Sound Manager", null, "Untagged", typeof(AudioSource)).AddComponent<soundManager>();
        // Each clip is named after the field it fills, so a played effect is logged under that
        // name.
        foreach (string clip in new[] { "jump", "coin", "punch", "attack" })
            Host.Set(sounds, clip, new AudioClip { name = clip });

        gameOverScreen gameOver = Make("Game Over Screen").AddComponent<gameOverScreen>();
        Host.Set(gameOver, "scoreText", Label("Score Text"));
        Host.Set(gameOver, "highScoreText", Label("High Score Text"));
        Host.Set(gameOver, "newHighScoreText", Label("New High Score Text"));
        Host.Set(gameOver, "labelImage", Make("Label", null, "Untagged", typeof(RectTransform), typeof(Image)).GetComponent<Image>());
        Host.Set(gameOver, "highScoreLabels", Enumerable.Range(0, 10).Select(i => new Sprite { name = "label " + i }).ToArray());
        // Three panel movers, each stored in the game over screen's field of the same name; only
        // scorePanel starts on screen, the others wait at (0, -2000).
        foreach (string panel in new[] { "scorePanel", "gameOverPanel", "highScorePanel" })
        {
            PanelMover mover = Make(panel, null, "Untagged", typeof(RectTransform)).AddComponent<PanelMover>();
            Host.Set(mover, "startsOnscreen", panel == "scorePanel");
            Host.Set(mover, "offscreenPos", new Vector2(0, -2000));
            Host.Set(gameOver, panel, mover);
        }
        // The collector hands a fallen player's score to this screen.
        Host.Set(collector, "gameOver", gameOver);
        Label("All Time Hops").gameObject.AddComponent<DisplayAllTimeHops>();
        LoadScene playAgain = Make("Play Again", null, "Untagged", typeof(RectTransform), typeof(Button)).AddComponent<LoadScene>();
        Host.Set(playAgain, "sceneName", "Game");
        Host.Set(playAgain, "analyticsSceneName", "Game Screen");
        playAgain.GetComponent<Button>().onClick.AddListener(playAgain.Load);

        // What the scene's scripts reach for.
        Host.Set(Make("IronSource Manager").AddComponent<IronSourceManager>(), "appKey", "example-app-key");
        Make("Analytics Manager").AddComponent<AnalyticsManager>();
        Make("Log Score").AddComponent<LogScore>();
        bgmManager music = Make("Music").AddComponent<bgmManager>();
        music.BGM = Make("BGM", music.transform, "Untagged", typeof(AudioSource)).GetComponent<AudioSource>();
        music.BGM2 = Make("BGM2", music.transform, "Untagged", typeof(AudioSource)).GetComponent<AudioSource>();
        music.BGM2.gameObject.AddComponent<bgmShuffle>();
    }
}
