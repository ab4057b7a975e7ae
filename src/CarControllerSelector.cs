/*
 * Shows one on-screen driving control layout, chosen by the "car_control" player preference, and
 * tells StaticManager whether tilt steering is in use. SwitchUserController only stores the new
 * choice, while setControllerStatus acts on whatever choice is stored when it runs. A switch
 * therefore needs DisableController before the new value is stored and EnableController after it;
 * otherwise the old layout stays visible. Start enables the stored layout.
 */
using UnityEngine;

public class CarControllerSelector : MonoBehaviour
{
    public GameObject Wheel2ButtonWithGear_left;
    public GameObject Wheel2ButtonWithGear_right;
    public GameObject TwoButtonWithGear_left;
    public GameObject TwoButtonWithGear_right;
    public GameObject AccTwoButtonWithGear_left;
    public GameObject AccTwoButtonWithGear_right;
    public GameObject Gamepad;
    private string selected_control = "left";

    public static CarControllerSelector ControllerSelectorInstance;
    private void Awake() {
		// Each Awake overwrites the static reference, so with several selectors in a scene the
		// last one to wake is the one other scripts reach.
		ControllerSelectorInstance = this;
	}

    // Update is called once per frame
    void Update()
    {

    }

	public void SwitchUserController(string s){
		PlayerPrefs.SetString("car_control", s);
	}  

	public void setControllerStatus(bool b)
    {
        // A missing key reads as "left". Only "tilt" and "tiltright" set tiltStatus to true, and
        // an unknown value falls back to the left wheel layout.
        switch (PlayerPrefs.GetString("car_control", "left"))
        {
            case "gamepad":
                StaticManager.tiltStatus = false;
                Gamepad.SetActive(b);
                break;
            case "left":
                Wheel2ButtonWithGear_left.SetActive(b);
                StaticManager.tiltStatus = false;
                break;
            case "right":
                Wheel2ButtonWithGear_right.SetActive(b);
                StaticManager.tiltStatus = false;
                break;
            case "twobuttonleft":
                TwoButtonWithGear_left.SetActive(b);
                StaticManager.tiltStatus = false;
                break;
            case "twobuttonright":
                TwoButtonWithGear_right.SetActive(b);
                StaticManager.tiltStatus = false;
                break;
            case "tilt":
                AccTwoButtonWithGear_left.SetActive(b);
                StaticManager.tiltStatus = true;
                break;
            case "tiltright":
                AccTwoButtonWithGear_right.SetActive(b);
                StaticManager.tiltStatus = true;
                break;
            default:
                StaticManager.tiltStatus = false;
                Wheel2ButtonWithGear_left.SetActive(b);
                break;
        }
    }
    public void EnableController()
    {
        setControllerStatus(true);
    }

    public void DisableController()
    {
        setControllerStatus(false);
    }

    // Use this for initialization
    void Start()
    {
        EnableController();
    }
}
