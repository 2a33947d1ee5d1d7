/*
 * Logs the configured analytics scene name, then loads sceneName synchronously, replacing the
 * current scene.
 */
using Nerd.Analytics;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadScene : MonoBehaviour
{
    [SerializeField] private string sceneName;
    [SerializeField] private string analyticsSceneName = "Menu Screen";

    public void Load()
    {
        AnalyticsManager.LogScene(analyticsSceneName);
        SceneManager.LoadScene(sceneName);
    }
}
