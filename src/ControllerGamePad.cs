/*
 * Drives the vehicle from a gamepad. It binds the VehicleController singleton, forces manual
 * transmission and shifts into first. Each frame it maps left-stick x to steering and negated
 * right-stick x to throttle. Brakes and handbrake come on when right-stick x is above 0 or
 * left-stick y is below 0. X or A toggles between first and reverse and shows or hides the reverse
 * sensor and its UI.
 */
using UnityEngine;
using NWH.VehiclePhysics;

public class ControllerGamePad : MonoBehaviour
{
    public Color color_active;
    public Color color_passive;
    public UILabel gear_d;
    public UILabel gear_r;
    public GameObject mini_tutorial;

    public VehicleController vc;

    public float vertical, horizontal;

    private Vector2 v_horizontal, v_vertical;

    /// <summary>
    /// Without VehicleController.controllerInstance by Start, FixedUpdate binds it later. Forces manual transmission so
    /// the gearbox stays in the gear set here.
    /// </summary>
    private void Startup()
    {
        vc = VehicleController.controllerInstance;

        if (vc == null)
        {
            // With no singleton, Debug.Break pauses the editor and this returns. Play can go on,
            // and FixedUpdate keeps polling until the vehicle appears.
            Debug.Break();
            return;
        }
        vc.transmission.transmissionType = Transmission.TransmissionType.Manual;
        vc.StartEngineOnFirstLoad = true;
        vc.engine.Start();
        vc.transmission.ShiftInto(1, false);
        gear_d.color = color_active;
    }
    

    // Start is called before the first frame update
    void Start()
    {
        Startup();
    }

    void FixedUpdate(){
        if(vc == null){
            vc = VehicleController.controllerInstance;
            if(vc != null){
                
                vc.transmission.transmissionType = Transmission.TransmissionType.Manual;
                vc.engine.Start();
                vc.transmission.ShiftInto(1, false);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // These legacy axes are only stored in the public fields. The vehicle gets its input from
        // the gamepad sticks further down.
        horizontal = Input.GetAxis("Horizontal");
        vertical = Input.GetAxisRaw("Vertical");
        if (vc == null) return;


        if (GamepadInput.GamePad.GetButtonDown(GamepadInput.GamePad.Button.X, GamepadInput.GamePad.Index.Any) || GamepadInput.GamePad.GetButtonDown(GamepadInput.GamePad.Button.A, GamepadInput.GamePad.Index.Any))
        {
            // From reverse (-1) this shifts into first and hides the sensor. From any other gear,
            // neutral included, it shifts into reverse.
            if (vc.transmission.Gear == -1)
            {
                gear_d.color = color_active;
                gear_r.color = color_passive;
                vc.transmission.ShiftInto(1, false);
                CarReverseSensor.controllerInstance.Deactivate();
                CarReverseSensorUIController.controllerInstance.Hide();
            }
            else
            {

                gear_d.color = color_passive;
                gear_r.color = color_active;
                CarReverseSensor.controllerInstance.Activate();
                CarReverseSensorUIController.controllerInstance.Show();
                vc.transmission.ShiftInto(-1, false);
            }
        }


        v_horizontal = GamepadInput.GamePad.GetAxis(GamepadInput.GamePad.Axis.LeftStick, GamepadInput.GamePad.Index.Any, false);
        v_vertical = GamepadInput.GamePad.GetAxis(GamepadInput.GamePad.Axis.RightStick, GamepadInput.GamePad.Index.Any, false);
        
        // Right-stick x drives both braking and throttle, so pushing it right brakes and gives a
        // negative Vertical at the same time.
        if(v_vertical.x > 0 || v_horizontal.y < 0){
            vc.input.Handbrake = 1f;
            vc.brakes.Active = true;
        } else {
            vc.input.Handbrake = 0f;
            vc.brakes.Active = false;
        }

        vc.input.Vertical = v_vertical.x*-1;
        vc.input.Horizontal = v_horizontal.x;

    }
}
