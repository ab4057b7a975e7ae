using UnityEngine;

public class GameLoader : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Entry scene: goes straight to the level loader scene.
		Application.LoadLevel("level_loader_0");
	}
}
