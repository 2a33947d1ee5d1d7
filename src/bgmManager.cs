/*
 * Keeps one persistent pair of music sources across scene loads, muted from the saved musicOn
 * setting and muted again while IronSourceManager's OnV4VCStarted to OnV4VCFinished span runs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class bgmManager : MonoBehaviour {
    public AudioSource BGM;
    public AudioSource BGM2;
    public static bgmManager instance;

    // Use this for initialization
    void Awake() {
        // The first instance survives scene loads, and any later copy destroys itself, leaving the
        // static reference on the original.
        if (instance == null) {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
        } else {
            Destroy(this.gameObject);
        }

        bool mute = PlayerPrefs.GetInt("musicOn", 1) == 0;
        BGM.mute = mute;
        BGM2.mute = mute;

    }

    private void Start() {
        IronSourceManager.instance.OnV4VCStarted += Mute;
        IronSourceManager.instance.OnV4VCFinished += Unmute;
    }

    private void OnDestroy() {
        IronSourceManager.instance.OnV4VCStarted -= Mute;
        IronSourceManager.instance.OnV4VCFinished -= Unmute;
    }

    public void Mute() {
        BGM.mute = true;
        BGM2.mute= true;
    }

    public void Unmute() {
        BGM.mute = false;
        BGM2.mute = false;
    }
}
