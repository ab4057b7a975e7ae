using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Paint of one car, on its body (the object tagged car_body): colour, decal, top decal and extras.
/// </summary>
public class CarStyleManager_new : MonoBehaviour {
	public int carType = 0;
	public List<GameObject> decals = new List<GameObject>();
	public List<GameObject> top_decals = new List<GameObject>();
	public List<GameObject> other_objects = new List<GameObject>();

	// The car shows its saved paint from the start.
	void Start()
	{
		Refresh();
	}

	public void ApplyColor(int c)
	{
		GetComponent<Renderer>().material.color = StaticManager.carColors[c];
	}

	// Turns on decal d and the others off; -1 turns them all off.
	public void ApplyDecal(int d)
	{
		for (int i = 0; i < decals.Count; i++)
			decals[i].SetActive(i == d);
	}

	public void ApplyTopDecal(int d)
	{
		for (int i = 0; i < top_decals.Count; i++)
			top_decals[i].SetActive(i == d);
	}

	public void hideOtherObjects()
	{
		foreach (GameObject g in other_objects)
			g.SetActive(false);
	}

	public void showOtherObject(int i)
	{
		other_objects[i].SetActive(true);
	}

	public void Refresh()
	{
		ApplyColor(StaticManager.getColor(carType));
		ApplyDecal(StaticManager.getDecal(carType));
		for (int i = 0; i < other_objects.Count; i++)
			other_objects[i].SetActive(StaticManager.getOther(i, carType) == 1);
	}
}
