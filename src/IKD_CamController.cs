/*
 * Turns AccelCamRotate rotation on at Start and on request, and switches the driver's-seat view
 * between two camera objects by activating one and deactivating the other.
 */
using UnityEngine;

public class IKD_CamController : MonoBehaviour
{
	public AccelCamRotate rotator;

	void Start(){
        rotator.enableRotation();
	}
	
    public void enableFrontRotation()
    {
        rotator.enableRotation();
    }
    public void disableFrontRotation()
    {
        rotator.disableRotation();
    }

//Driver's Seat Cameras 
	public GameObject frontCam; 
	
	public GameObject backCam; 


	/// <summary>
	/// Both flags are set on each call, so the result does not depend on which camera was active
	/// before.
	/// </summary>
	public void frontCamActive(){ 
		frontCam.SetActive(true); 
		backCam.SetActive(false);



	} 
	
	public void backCamActive(){ 
		frontCam.SetActive(false); 
		backCam.SetActive(true);
        
	
	} 

    // Update is called once per frame
    void Update()
    {

    }
}
