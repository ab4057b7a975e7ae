/*
 * Drives one garage panel: tab buttons switch between sub-containers and light their indicator,
 * and color buttons repaint the car and store the choice. Buttons identify themselves by their
 * GameObject name, which must parse as an integer index into button_lights and list_containers or
 * into the color table.
 */
using UnityEngine;
using System.Collections.Generic;

public class GarrageMenu : GameBaseController {
	public List<UISprite> button_lights = new List<UISprite>();
	public List<GameObject> list_containers = new List<GameObject>();
	public GameObject car;
	public GameObject carTop;
	public int carType=0;

	public CarStyleManager_new car6_special;

	int next_container=-1;

	public void MenuButtonClick(GameObject g)
	{

		int index = int.Parse(g.transform.name);
		foreach (var item in button_lights) {
			item.spriteName = "isik_pasive";
		}
		// Every indicator is dimmed first, so exactly the clicked one stays lit; the containers
		// follow the same pattern.
		button_lights [index].spriteName = "isik_active";

		foreach (var item in list_containers)
		{
			item.SetActive(false);
		}

		list_containers[index].SetActive(true);



	}

	void continue_bottom_animation()
	{
		BottomSideShow(list_containers[next_container],"",next_container);

		next_container = -1;
	}

	// Use this for initialization
	void Start () {
		BottomSideShow(list_containers[0],"",0);
	}

	public void StartUP()
	{
		BottomSideShow(list_containers[0],"",0);
	}

	public void colorSelect(GameObject g)
	{
		int index = int.Parse(g.transform.name);

		// Car type 6 uses the style manager wired into car6_special. Other types look up the
		// object tagged car_body, which must exist and carry CarStyleManager_new. Decal -1 is
		// applied before the color.
		if(carType == 6)
		{
			car6_special.ApplyDecal(-1);
			car6_special.ApplyColor(index);
		}
		else
		{
			GameObject tcar = GameObject.FindGameObjectWithTag("car_body");
			tcar.GetComponent<CarStyleManager_new>().ApplyDecal(-1);
			tcar.GetComponent<CarStyleManager_new>().ApplyColor(index);
		}



		// The color is always stored; the cloud sync runs only when a CloudManager instance
		// exists.
		StaticManager.setColor (index);
		if (CloudManager.Instance != null) {
			CloudManager.Instance.SyncOthers ();
		}
	}

}
