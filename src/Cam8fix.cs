using UnityEngine;

/// <summary>
/// Has no behaviour; it only exists as a component that can be attached.
/// </summary>
public class Cam8fix : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
