using UnityEngine;
using UnityEngine.SceneManagement;

public class Debug_ResetAll : MonoBehaviour
{
    public void Reset()
    {
        PlayerPrefs.DeleteAll();

        Scene scene = SceneManager.GetActiveScene();
        // Reloading the active scene makes every component reread the wiped PlayerPrefs.
        SceneManager.LoadScene(scene.name);
    }
}
