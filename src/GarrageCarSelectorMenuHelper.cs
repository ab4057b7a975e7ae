/*
 * Opens and closes per-car garage panels and hands control back to the main menu. showGarrage
 * activates the panel for StaticManager.selected_car and stores its index in last_garrage. The
 * color, hide and return methods index garageContainers with that stored value, so showGarrage
 * must run before any of them.
 */
using UnityEngine;
using System.Collections.Generic;

public class GarrageCarSelectorMenuHelper : GameBaseController {
	[SerializeField] public List<string> carIds = new List<string>();
	public List<GameObject> garageContainers = new List<GameObject>();
	public GameObject container_loader;

	/// <summary>
	/// Stays -1 until showGarrage runs; indexing garageContainers with -1 throws.
	/// </summary>
	private int last_garrage = -1;

	public void loader(bool status)
	{
		if(status)
		{
			container_loader.SetActive(true);
		}
		else
		{
			container_loader.SetActive(false);
		}
	}

	public void showGarrage()
	{
		string car_id = StaticManager.selected_car.ToString();
		Debug.LogWarning("showGarrage : " + car_id);
		int index = -1;
		bool found = false;
		foreach (var item in carIds)
		{
			if(item.Equals(car_id))
			{
				found = true;
				index++;
				break;
			}
			index ++;
		}

		// The panel index is the selected car id itself, so garageContainers must be ordered by
		// car id; id 90 goes to slot 7 instead.
		index = StaticManager.selected_car;
		if(StaticManager.selected_car == 90)
		{
			index = 7;
		}

		last_garrage = index;
		garageContainers[index].SetActive(true);

		Debug.LogWarning(garageContainers[index].transform.name);
	}

	public void show_colors_on_bottom()
	{
		garageContainers[last_garrage].transform.GetComponent<GarrageMenu>().StartUP();

	}

	public void hideGarrage()
	{
		HideAll();
	}

	public void HideAll()
	{
		garageContainers[last_garrage].SetActive(false);
		this.transform.GetComponent<MainMenuController>().displayMainMenu();
	}

	public void hide_right_menu()
	{
		LeftSideHide (garageContainers [last_garrage], "return_main_menu", -1);
	}

	void return_main_menu()
	{
		garageContainers[last_garrage].SetActive(false);
		this.transform.GetComponent<MainMenuController>().displayMainMenu();
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
