/*
 * Each frame, turns this object to face a camera found by name at start.
 */
using UnityEngine;


public class Lookat : MonoBehaviour {
	
	private Transform cam;
	
	void Start() 
	{
		cam = GameObject.Find("Main Camera6a").transform;
	}
	
	void Update () {
		transform.LookAt(cam.transform.position);
	}
}
