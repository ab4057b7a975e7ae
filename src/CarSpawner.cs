/*
 * On Awake, picks a truck prefab from the prefix of the loaded level's name, loads it from
 * Resources, places it at the spawner under the spawner's parent, and names it after the prefab.
 * It then hands the car to the GameManager as camera target and controller and refreshes the
 * camera type. It also gives the car to the GameCameraSelector, skipping either step when the
 * tagged object or its component is absent.
 */
using UnityEngine;

public class CarSpawner : MonoBehaviour {
	
	void Awake () {
		string carPrefabName = "game_truck_coop";
		bool useDefaultScale = false;

		// The prefix checks run in order and none returns early. "0" is the only case that applies
		// the 0.95 scale, "5" and "6" still set theme 4, and a name starting with "90" matches
		// only the last block. A name matching none keeps "game_truck_coop" at the prefab's own
		// scale.
		if (Application.loadedLevelName.StartsWith ("0")) {
			theme = 0;
			carPrefabName = "game_truck_coop";
			useDefaultScale = true;
		}

		if (Application.loadedLevelName.StartsWith ("1")) {
			theme = 1;
			carPrefabName = "game_truck_2";
           
		}
	
		if (Application.loadedLevelName.StartsWith ("2")) {
			theme = 2;
			carPrefabName = "game_truck_3";

		}

		if (Application.loadedLevelName.StartsWith ("3")) {
			theme = 3;
			carPrefabName = "game_truck_4";

		}

		if (Application.loadedLevelName.StartsWith ("4")) {
			theme = 4;
			carPrefabName = "game_truck_5";

		}
        
        if (Application.loadedLevelName.StartsWith ("5")) {
			theme = 4;
			carPrefabName = "game_truck_6";

		}

        if (Application.loadedLevelName.StartsWith ("6")) {
            theme = 4;
			carPrefabName = "game_truck_7";

		}
        
        if (Application.loadedLevelName.StartsWith ("90")) {
			theme = 90;
			carPrefabName = "game_truck_bonus";
		}

		// The spawn uses the spawner's local position and rotation.
		GameObject car = Instantiate (Resources.Load(carPrefabName, typeof(GameObject)),transform.localPosition,transform.localRotation, transform.parent) as GameObject;
		car.transform.parent = this.transform.parent;
		// Position is reset afterwards to the spawner's world position.
		car.transform.position = transform.position;

		if (useDefaultScale) {
			car.transform.localScale = new Vector3(0.95f,0.95f,0.95f);
		}
		car.transform.gameObject.name = carPrefabName;

		GameObject managerObjectTemp = GameObject.FindGameObjectWithTag("GameManager");
		if(managerObjectTemp != null)
		{

			GameManager gs = managerObjectTemp.transform.gameObject.GetComponent<GameManager> ();

			if (gs != null)
			{
				gs.cameraTarget = car.transform;
				gs.carController = car.GetComponent<CarControllerV2>();
				gs.ApplySelectedCameraType();
			}
            
		}

		GameObject cameraSelectorObject = GameObject.FindGameObjectWithTag("GameCameraSelector");

		if(cameraSelectorObject != null)
		{
			GameCameraSelector cameraSelector = cameraSelectorObject.transform.GetComponent<GameCameraSelector> ();
               
			if (cameraSelector!= null)
			{
				cameraSelector.CamsSetTarget(car.transform);
			}
            
			
		}
	}

	int theme = 0;
}
