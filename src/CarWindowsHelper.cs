using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows the car's interior objects while the interior camera is on.
/// </summary>
public class CarWindowsHelper : MonoBehaviour {
	public List<GameObject> interior_objects = new List<GameObject>();

	public void interior_cam_active()
	{
		foreach (GameObject g in interior_objects)
			g.SetActive(true);
	}

	public void interior_cam_passive()
	{
		foreach (GameObject g in interior_objects)
			g.SetActive(false);
	}
}
