/*
 * Refreshes the style of the car named by the "selected_car" player preference, through one
 * CarStyleManager_new reference per car id. The first instance to wake is exposed through a static
 * field.
 */
using UnityEngine;

public class CarsStyleManager : MonoBehaviour
{

    public CarStyleManager_new car_0;
    public CarStyleManager_new car_1;
    public CarStyleManager_new car_2;
    public CarStyleManager_new car_3;
    public CarStyleManager_new car_4;
    public CarStyleManager_new car_5;
    public CarStyleManager_new car_6;
    public CarStyleManager_new car_90;

    public static CarsStyleManager Instance;

    public void ApplyStyle()
    {
        Debug.Log ("CarsStyleManager:ApplyStyle do");
        // A missing key reads as 0 and uses car_0, but any id outside 0–6 and 90 falls back to
        // car_1. The matching field must be assigned in the inspector for Refresh to be reached.
        switch (PlayerPrefs.GetInt("selected_car", 0))
        {
            case 0:
                car_0.Refresh();
                break;
            case 1:
                car_1.Refresh();
                break;
            case 2:
                car_2.Refresh();
                break;
            case 3:
                car_3.Refresh();
                break;
            case 4:
                car_4.Refresh();
                break;
            case 5:
                car_5.Refresh();
                break;
            case 6:
                car_6.Refresh();
                break;
            case 90:
                car_90.Refresh();
                break;
            default:
                car_1.Refresh();
                break;
        }
		Debug.Log("CarsStyleManager:ApplyStyle done");

    }

    void Awake() {
		Debug.LogWarning ("CarsStyleManager instance ready");
		// Only the first instance is kept; later ones still log but leave Instance unchanged.
		if (Instance == null) {
			Instance = this;
		}
	}
}
