/*
 * Loads the anamenu scene asynchronously 0.2 seconds after start.
 */
using UnityEngine;

public class StartHelper : MonoBehaviour {

	void Start () {

        Invoke("Go", 0.2f);
	}
	
    void Go()
    {
        Application.LoadLevelAsync("anamenu");
    }
	void Update () {
	
	}
}
