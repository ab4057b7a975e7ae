using UnityEngine;
using NWH.VehiclePhysics;

public class Warning_Controller : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // With camera index 8 the icon keeps its last facing.
        if(StaticManager.cameraIndex != 8)
        {
            if(CameraChanger.controllerInstance.GetCamera() != null)
            {
                transform.LookAt(CameraChanger.controllerInstance.GetCamera());
            }
        }
    }
}
