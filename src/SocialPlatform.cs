using UnityEngine;

public static class SocialPlatform
{
    /// <summary>
    /// Whether the local user is signed in; with signIn, asks to sign in first when not.
    /// </summary>
    public static bool Authenticated(bool signIn)
    {
        if (signIn && !Social.localUser.authenticated)
        {
            Social.localUser.Authenticate(success => { });
        }

        return Social.localUser.authenticated;
    }
}
