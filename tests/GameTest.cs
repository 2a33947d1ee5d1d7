using System;
using System.IO;
using System.Linq;
using Nerd.Analytics;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts afresh on the engine stand-in, with the services that the game keeps across
/// scenes (booted once for the run, as the game boots them once), and reads what was logged.
/// </summary>
public abstract class GameTest : IDisposable
{
    private readonly StringWriter log = new StringWriter();
    private static bool booted;

    protected static readonly CharactersAndThemes Catalogue = Host.Asset<CharactersAndThemes>("CharactersAndThemes", c =>
    {
        c.allCharacters.Add(Host.Asset<Character>("Ninja Willow", null));
        c.allCharacters.Add(Host.Asset<Character>("Ninja Two", ch => ch.price = 50));
        c.allThemes.Add(Host.Asset<Theme>("Japan", null));
        c.allThemes.Add(Host.Asset<Theme>("Night", t =>
        {
            t.price = 100;
            t.backgroundColor = new Color(0, 0, 0.5f);
            t.layer1Background = new Sprite { name = "moon" };
        }));
    });

    protected GameTest()
    {
        Console.SetOut(log);
        if (!booted)
            Boot();
        Host.Reset();
    }

    private static void Boot()
    {
        booted = true;
        Host.AddScene("Boot", 0, () =>
        {
            Add<IronSourceManager>(Make("IronSource Manager"), "appKey", "test-key");
            Make("Analytics Manager", typeof(AnalyticsManager));
            GameObject iap = Make("IAP", typeof(UnityIAPHandler), typeof(GetUpdatedIAPPrices), typeof(BoughtIAPProduct));
            Add<UnlockAllCharactersAndThemes>(iap, "charactersAndThemes", Catalogue);
            Make("Ad Analytics", typeof(AdAnalytics));
            Make("IAP Analytics", typeof(IAPAnalytics));
            Make("Reward", typeof(V4VCReward));
            bgmManager music = Make("Music").AddComponent<bgmManager>();
            music.BGM = Make("BGM", typeof(AudioSource)).GetComponent<AudioSource>();
            music.BGM2 = Make("BGM2", typeof(AudioSource)).GetComponent<AudioSource>();
            music.BGM.transform.parent = music.BGM2.transform.parent = music.transform;
            music.BGM2.gameObject.AddComponent<bgmShuffle>();
        });
        SceneManager.LoadScene("Boot");
        Host.Run(0.1f);
    }

    // No script threw along the way.
    public void Dispose()
    {
        Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
        Assert.DoesNotContain("Exception:", Log);
    }

    protected string Log { get { return log.ToString(); } }

    protected static int Count(string text, string part) { return text.Split(part).Length - 1; }

    protected static GameObject Make(string name, params Type[] components) { return new GameObject(name, components); }

    protected static Text Label(string name) { return Make(name, typeof(RectTransform), typeof(Text)).GetComponent<Text>(); }

    // Adds a component with its serialized fields, given as name and value pairs.
    protected static T Add<T>(GameObject g, params object[] fields) where T : Component
    {
        T component = g.AddComponent<T>();
        for (int i = 0; i < fields.Length; i += 2)
            Host.Set(component, (string)fields[i], fields[i + 1]);
        return component;
    }

    protected static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }
    protected static T Named<T>(string name) where T : Component { return UnityEngine.Object.FindObjectsOfType<T>().First(c => c.name == name); }

    // A part of the object's hierarchy, active or not.
    protected static GameObject Child(Component parent, string name)
    {
        return parent.GetComponentsInChildren<Transform>(true).First(t => t.name == name).gameObject;
    }

    protected static void Load(Action build, int buildIndex = 1)
    {
        Host.AddScene("Test", buildIndex, build);
        SceneManager.LoadScene("Test");
        Host.Frame();
    }

    // The game scene as the example lays it out, after half a second.
    protected static void LoadGame()
    {
        Host.AddScene("Game", 2, Program.BuildGame);
        SceneManager.LoadScene("Game");
        Host.Run(0.5f);
    }

    protected static void Play(params string[] events)
    {
        foreach (string e in events)
        {
            Program.Play(e);
            Host.Run(0.1f);
        }
    }
}
