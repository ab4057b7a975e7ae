using UnityEngine;

/// <summary>
/// On each collider of a car: the car's root controller, which the platforms reparent.
/// </summary>
public class ColliderPatch : MonoBehaviour {
	public CarControllerV2 carController;
}
