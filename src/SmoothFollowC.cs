using UnityEngine;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// Chase camera that keeps a fixed distance behind the target, eases its height and yaw toward the
/// target's, and can lean the yaw with device tilt.
/// </summary>
public  class SmoothFollowC : MonoBehaviour {

	public Transform target;

	
	private bool deltaEnabled = false;

	public new bool enabled;
	public string search_target_tag;

	IEnumerator delayAndEnable(){
		yield return new WaitForSeconds(0.1f);
		enabled = true;

	}
	void Start(){
		enableCam ();
	}


	/// <summary>
	/// In FixedUpdate, Time.deltaTime is the fixed step, so the default height factor is 2 * 0.02 =
	/// 0.04 per step. It follows only while enabled; disableCam stops it.
	/// </summary>
	void FixedUpdate(){
		if (enabled) calculate (Time.deltaTime);
	}


	public void enableCam(){

		// A factor of 50 drives the lerps past 1 (2 * 50 = 100), and Lerp clamps that, so the
		// camera jumps straight into place instead of easing in.
		calculate (50);
		StartCoroutine (delayAndEnable ());

	}

	public void disableCam(){
		enabled = false;
	}

	void calculate(float f){

		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;


		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;

		
		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * (f));
		
		// Damp the rotation around the y-axis
		if (StaticManager.tiltStatus) {
			
			// This adds maxSteer * tilt.x * gyroSens * 1.5 to the target yaw, so tilting the phone
			// swings the camera to that side.
			wantedRotationAngle -= StaticManager.steeringWheelMaximumSteerAngle * -(Input.acceleration.x*StaticManager.gyroSens*1.5f);
			currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * 2.4f * f);

		}
		else {
			currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * f);
		}
		
		// Convert the angle into a rotation
		
		var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		
		// Position must be set before LookAt so the camera aims from where it ends up; the height
		// set here replaces the one the offset gave.
		transform.position = target.position;
		transform.position -= currentRotation * Vector3.forward * distance;
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
		transform.LookAt (target);




	}


	public void setTarget(Transform r){
		target = r;
		enabled = true;

	}

	
	public float distance = 10f;
	public float height = 5f;

	public float heightDamping = 2f;
	public float rotationDamping = 3f;
	public float deltaTime = 1;

}
