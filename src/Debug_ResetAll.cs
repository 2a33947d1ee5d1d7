using UnityEngine;
using UnityEngine.SceneManagement;

public class Debug_ResetAll : MonoBehaviour
{
    public void Reset()
    {
        // Unity also sends Reset in the editor when the component is added or reset; only play wipes.
        if (!Application.isPlaying)
            return;
        PlayerPrefs.DeleteAll();

        Scene scene = SceneManager.GetActiveScene();
        // Reloading the active scene makes every component reread the wiped PlayerPrefs.
        SceneManager.LoadScene(scene.name);
    }
}
