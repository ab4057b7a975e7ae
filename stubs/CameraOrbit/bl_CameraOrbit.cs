// Stand-in for bl_CameraOrbit (Lovatto's camera orbit asset): records the view point it was told to show; the
// camera does not move. Not the asset's code.
using UnityEngine;

public class bl_CameraOrbit : MonoBehaviour
{
	// Not the asset's API: the last view point given to SetViewPoint (-1 before any).
	public int ViewPoint { get; private set; } = -1;

	public void SetViewPoint(int id)
	{
		ViewPoint = id;
		Debug.Log("CameraOrbit: view point " + id);
	}
}
