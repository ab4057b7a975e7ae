/*
 * Moves this object each physics step toward a point fixed relative to the target, and turns it to
 * face the target.
 */
using UnityEngine;

public class SmoothFollow2 : MonoBehaviour {

	public Transform target;
	public float distance = 3.0f;
	public float height = 3.0f;
	public float damping = 5.0f;
	public bool smoothRotation = true;
	public bool followBehind = true;
    public float rotationDamping = 10.0f;


	void FixedUpdate () 
	{
		Vector3 wantedPosition;
        if (followBehind)
            wantedPosition = target.TransformPoint(0, height, -distance);
        else
            wantedPosition = target.TransformPoint(0, height, distance);

		// Each step covers deltaTime*damping of the remaining gap; inside FixedUpdate deltaTime is
		// the fixed step, so 0.02 s with damping 5 closes 10% of the gap per step.
		transform.position = Vector3.Lerp (transform.position, wantedPosition, Time.deltaTime * damping);
		
		if (smoothRotation) 
		{
			Quaternion wantedRotation = Quaternion.LookRotation(target.position - transform.position, target.up);
			transform.rotation = Quaternion.Slerp (transform.rotation, wantedRotation, Time.deltaTime * rotationDamping);
		}
		
		else transform.LookAt (target, target.up);
	}
}
