/*
 * Initializes the Facebook SDK when its object awakes, passing FB.ActivateApp as the init callback
 * so app activation is reported once initialization completes.
 */
using UnityEngine;
using Facebook.Unity;

public class FacebookSDK : MonoBehaviour
{
    #region VARIABLE
    static InitDelegate oc;
    #endregion


    #region UNITY_FUNCTIONS

    //Awake
    void Awake()
    {
        InitAndActivateSDK();
    }
    #endregion UNITY_FUNCTIONS

    #region GENERAL_FUNCTIONS

    // Initializes and activates FB SDK
    void InitAndActivateSDK()
    {
        FB.Init(FB.ActivateApp);
    }
    #endregion GENERAL_FUNCTIONS
}
