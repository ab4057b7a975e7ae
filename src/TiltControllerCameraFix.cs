/*
 * On enable, turns on the fixed follow camera when the car_control preference starts with "tilt",
 * and otherwise the normal one; the default "left" picks the normal camera.
 */
using UnityEngine;

public class TiltControllerCameraFix : MonoBehaviour {

	public NWH.VehiclePhysics.CameraFollow c_normal;
	public SmoothFollowC c_fixed;

	void OnEnable()
	{		
		if (PlayerPrefs.GetString ("car_control", "left").StartsWith ("tilt")) {

			c_fixed.enabled = true;

		} else {

			c_normal.enabled = true;
		}

	}
}
