/*
 * A MonoBehaviour with empty Start and Update, so attaching it does nothing.
 */
using UnityEngine;

public class SteeringWheelController : MonoBehaviour {
	void Start () {
	
	}
	
	void Update () {
	
	}
}
