/*
 * Swaps the shared BGM source for this object's own AudioSource once the player dies, and resets
 * that state whenever build index 2 becomes the active scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;



//switches from the regular music to the death music once the player dies
public class bgmShuffle : MonoBehaviour
{
    private AudioSource kAudio;
    private AudioSource kAudio2;
    private jumpControl2 pcScript;
    public bool deadDead;
    private float targetVolume = 0.11f;
    private float lerpSpeed = 1.5f;
    // Start is called before the first frame update
    void Start()
    {
        kAudio = bgmManager.instance.BGM;
        kAudio2 = GetComponent<AudioSource>();
        pcScript = FindObjectOfType(typeof(jumpControl2)) as jumpControl2;
        // The second source stays silent until a death is seen.
        kAudio2.mute = true;
        deadDead = false;
       
        if(PlayerPrefs.GetInt("musicOn", 1) == 0) {
            targetVolume = 0;
            kAudio.mute = true;
            kAudio2.mute = true;
        }
        // Subscribed here so that later loads of scene 2 find the player again and clear the death
        // flag.
        SceneManager.activeSceneChanged += LevelLoaded;
        


    }

    private void LevelLoaded(Scene oldScene, Scene newScene) {
        if (newScene.buildIndex != 2)
            return;

        kAudio2 = GetComponent<AudioSource>();
        pcScript = FindObjectOfType(typeof(jumpControl2)) as jumpControl2;
        kAudio.volume = targetVolume;
        deadDead = false;
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        if (pcScript != null) {
            // Latches: once set, deadDead stays true until LevelLoaded clears it, even if the
            // player object goes away.
            if (pcScript.dead || deadDead)
                deadDead = true;
        }

        // With music off, both sources keep the mute state set in Start.
        if (PlayerPrefs.GetInt("musicOn", 1) == 0)
            return;


        kAudio.mute = deadDead;
        kAudio2.mute = !deadDead;

        
    }
}
