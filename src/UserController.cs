/*
 * Base for the touch controllers: it holds the shared gear and input fields and the vehicle
 * controller vc, taken from the static VehicleController.controllerInstance. Startup binds vc,
 * sets a manual transmission and asks the engine to start on first load. If vc is not available
 * yet, GrabVc retries on every FixedUpdate and, once it succeeds, sets manual, starts the engine
 * and shifts into first.
 */
using UnityEngine;

public class UserController : MonoBehaviour
{
	public int controltype;

	public bool car_brake;
	public bool car_gas;

	public int car_gear;

    public NWH.VehiclePhysics.VehicleController vc;

	public float steeringWheelAngle;
	public float vertical;
	public float horizontal;



	private void Start()
	{
		Startup();
	}

	private void Startup()
	{

		vc = NWH.VehiclePhysics.VehicleController.controllerInstance;

		// Pauses the editor if the vehicle is not ready yet; FixedUpdate binds it once it exists.
		if(vc == null){
			Debug.Break ();
			return;
		}

		vc.transmission.transmissionType = NWH.VehiclePhysics.Transmission.TransmissionType.Manual;

		vc.StartEngineOnFirstLoad = true;
        delaystart();
    }

    void delaystart()
    {
    }

    void FixedUpdate()
    {
        GrabVc();
    }

    void GrabVc()
    {
        if (vc == null)
        {
            vc = NWH.VehiclePhysics.VehicleController.controllerInstance;

            if (vc != null)
            {
                vc.transmission.transmissionType = NWH.VehiclePhysics.Transmission.TransmissionType.Manual;
                vc.engine.Start();
                vc.transmission.ShiftInto(1, false);
            }
        }
    }
}
