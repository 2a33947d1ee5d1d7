/*
 * Starts loading sceneName in the background at Start but holds activation; LoadScene logs
 * analytics and lets the loaded scene replace the current one.
 */
using Nerd.Analytics;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadSceneAsync : MonoBehaviour 
{
    [SerializeField] private string sceneName;
    [SerializeField] private string analyticsSceneName = "Game Screen";

    private AsyncOperation asyncLoad;

    private IEnumerator Start()
    {
        asyncLoad = SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Single);
        // While held, loading stops near 90% until LoadScene sets this true.
        asyncLoad.allowSceneActivation = false;
        yield return asyncLoad;
    }

    public void LoadScene()
    {
        AnalyticsManager.LogScene(analyticsSceneName);
        asyncLoad.allowSceneActivation = true;
    }
}
