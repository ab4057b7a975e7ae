/*
 * Loads the splash scene whenever no quality choice has been saved yet.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashPatch : MonoBehaviour {

    void Awake () {
	
		if( ! PlayerPrefs.HasKey("quality_selected_in_splash"))
		{
			SceneManager.LoadScene("splash");
			return;
		}
    }
}
