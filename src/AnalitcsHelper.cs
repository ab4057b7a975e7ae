/*
 * Reports the active scene's name to Firebase Analytics once at start as the current screen, with
 * "level_" put in front unless ismainmenu is set, and "Start" as the screen class.
 */
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AnalitcsHelper : MonoBehaviour
{
    public bool ismainmenu = false;
    // Start is called before the first frame update
    void Start()
    {
        if (ismainmenu)
        {
            FirebaseAnalytics.SetCurrentScreen(SceneManager.GetActiveScene().name.ToString(), "Start");
        }
        else
        {
            FirebaseAnalytics.SetCurrentScreen("level_" + SceneManager.GetActiveScene().name.ToString(), "Start");

        }
        Debug.Log("SetCurrentScreen done !");
    }
}
