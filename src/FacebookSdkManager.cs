using Facebook.Unity;
using UnityEngine;

public class FacebookSdkManager : MonoBehaviour
{
    /// <summary>
    /// ActivateApp needs an initialized SDK, so when Init is still required, activation runs in its
    /// callback.
    /// </summary>
    private void Awake()
    {
        if (FB.IsInitialized)
        {
            FB.ActivateApp();
        }
        else
        {
            //Handle FB.Init
            FB.Init(() =>
            {
                FB.ActivateApp();
            });
        }
    }

    /// <summary>
    /// pauseStatus false means the app has returned to the foreground, so each resume logs another
    /// activation.
    /// </summary>
    private void OnApplicationPause(bool pauseStatus)
    {
        // Check the pauseStatus to see if we are in the foreground
        // or background
        if (!pauseStatus)
        {
            //app resume
            if (FB.IsInitialized)
            {
                FB.ActivateApp();
            }
            else
            {
                //Handle FB.Init
                FB.Init(() =>
                {
                    FB.ActivateApp();
                });
            }
        }
    }
}
