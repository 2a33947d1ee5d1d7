// Stand-in for the Unity engine's scene manager (not the engine itself): the host registers each
// scene with the method that builds it; loading one destroys every object not kept by
// DontDestroyOnLoad, builds the new one, wakes it and raises activeSceneChanged.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        internal static readonly Dictionary<string, KeyValuePair<int, Action>> scenes = new Dictionary<string, KeyValuePair<int, Action>>();
        private static Scene active;
        public static event Action<Scene, Scene> activeSceneChanged;

        public static Scene GetActiveScene() { return active; }

        public static void LoadScene(string sceneName)
        {
            KeyValuePair<int, Action> scene = scenes[sceneName];
            Scene old = active;
            Unload();
            active = new Scene { name = sceneName, buildIndex = scene.Key };
            Engine.loading = true;
            try
            {
                scene.Value();
            }
            finally
            {
                Engine.loading = false;
            }
            foreach (GameObject g in Engine.objects.ToArray())
                if (g.transform.parent == null)
                    Engine.Refresh(g);
            activeSceneChanged?.Invoke(old, active);
        }

        internal static void Unload()
        {
            foreach (GameObject g in Engine.objects.Where(g => g.transform.parent == null && !g.kept).ToArray())
                Object.Destroy(g);
        }

        // The load waits until allowSceneActivation is true, then happens on a frame.
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            AsyncOperation operation = new AsyncOperation();
            Engine.tasks.Add(() =>
            {
                if (!operation.allowSceneActivation)
                    return false;
                LoadScene(sceneName);
                operation.isDone = true;
                return true;
            });
            return operation;
        }
    }
}
