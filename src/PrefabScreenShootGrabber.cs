using System.Collections.Generic;
using UnityEngine;

public class PrefabScreenShootGrabber : MonoBehaviour {

    /// <summary>
    /// Set in the Inspector; this class's own methods never read them.
    /// </summary>
    public List<Object> prefabs = new List<Object>();
    public Camera cam;
    public Transform point;

     public int secili;

    

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
