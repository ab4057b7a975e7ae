/*
 * Marks the object's position in the editor Scene view with a yellow sphere of radius 0.3.
 */
using UnityEngine;

public class GizmoHelper : MonoBehaviour {
    

	void OnDrawGizmos() {
		Gizmos.color = Color.yellow;
		Gizmos.DrawSphere(transform.position, 0.3f);
	}
}
