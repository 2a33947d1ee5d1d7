// Stand-in for the Facebook SDK (not the SDK): Init marks it initialised and calls back; ActivateApp
// logs the activation.
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public static class FB
    {
        public static bool IsInitialized { get; private set; }

        public static void Init(InitDelegate onInitComplete)
        {
            IsInitialized = true;
            Debug.Log("Facebook: initialised");
            onInitComplete?.Invoke();
        }

        public static void ActivateApp() { Debug.Log("Facebook: app activated"); }
    }
}
