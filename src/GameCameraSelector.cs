/*
 * Points a fixed set of follow cameras at a target. CamsSetTarget gives the first four the passed
 * transform and the next three pivot objects that it finds by tag.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameCameraSelector : MonoBehaviour
{
    public List<SmoothFollowC> cameras = new List<SmoothFollowC>();
    private Transform cams_target;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Needs at least seven list entries. Indices 4 to 6 ignore t, so scene objects with those
    /// three tags must exist before this runs.
    /// </summary>
    public void CamsSetTarget(Transform t) {
        cams_target = t;
        cameras[0].target = t;
        cameras[1].target = t;
        cameras[2].target = t;
        cameras[3].target = t;
        cameras[4].target = GameObject.FindGameObjectWithTag("kamera_on_pivot_point").transform;
        cameras[5].target = GameObject.FindGameObjectWithTag("kamera_arka_pivot_point").transform;
        cameras[6].target = GameObject.FindGameObjectWithTag("kamera_outdoor_pivot_point").transform;
        Debug.LogWarning("Grab Completed");
    }
    
}
