/*
 * Tilt-steering touch controls: gas, brake and a gear toggle are buttons owned by the finger that
 * pressed them, while steering comes from the device's sideways acceleration every frame. Update
 * writes throttle and handbrake to vc.input. It scales Input.acceleration.x by
 * StaticManager.gyroSens into a steering value clamped to -1..1 and publishes a matching angle in
 * StaticManager.controller_acc_angle_fix. The gear toggle also switches CarReverseSensor and its
 * UI controller on or off.
 */
using UnityEngine;

public class ControllerTwoButtonAccelerometer : UserController
{
	public float steeringAngle;

	private float steeringAngle2;
	private float steeringAngle3;
	private float steeringAnglecamfix;
	private float steeringAngleNew;
	private float steeringAngleTemp;
	private float steeringAngleOffset;
    
    
    
	public float steeringAngleBoost = 1f;

	private bool steeringStatus;

	public float centerDeadZoneRadius = 1f;

	public float wheelFreeSpeed = 10f;

	private float maxAngle = 500.0f;

	private int finger_steeringWheel = -1;
	private int finger_gas = -1;
	private int finger_brake = -1;
	private int finger_gear = -1;

	//polling variables
	private float alpha_on = 1.0f;
	private float alpha_off  = 0.5f;
	private bool status_gas;
	private bool status_brake;
	private bool status_left;
	private bool status_right;
	private bool status_steering;


	////////////////////
	// export sprites
	////////////////////
	public UISprite gasSprite;
	public UISprite brakeSprite;
	public UISprite gearSprite;

	//export gameobjects
	public GameObject gasButton;
	public GameObject brakeButton;
	public GameObject gearButton;
    
	////////////////////
	public bool use_userController;

	private float steeringWheelRotationSpeed;

	public float carAccelerationBoost;
	public float carDeccelerationBoost;
   
	private float max_steeringAngle;
    
	public string gear_r;
	public string gear_n;
	public string gear_d;

	void Awake() {
	}

	// Use this for initialization
	private void Start()
	{
		SetController();
	}
    
    // Update is called once per frame
    
    private void Update()
    {
        // New multitouch code
        if (Input.touchCount > 0)
        {
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Began)
                {

					RaycastHit2D hit = Physics2D.Raycast(UICamera.mainCamera.ScreenToWorldPoint(touch.position), Vector2.zero);

					if (hit.collider != null)
					{
						if (hit.collider.CompareTag ("user_controller_gas") && finger_gas == -1) {
							finger_gas = touch.fingerId;
							DoGas ();
						}

						if (hit.collider.CompareTag ("user_controller_brake") && finger_brake == -1) {
							finger_brake = touch.fingerId;
							DoBrake ();
						}

						if (hit.collider.CompareTag ("user_controller_gear")) {
							finger_gear = touch.fingerId;
							ChangeGear ();
						}

					}
                    

                }

				if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                {
					

					if (finger_gas == touch.fingerId) {
						DoneGas ();
						finger_gas = -1;
					}

					if (finger_brake == touch.fingerId) {
						DoneBrake ();
						finger_brake = -1;
					}
                }
            }
        }

		if (status_gas) {
			vc.input.Vertical = 1.0f;
		} else {
			vc.input.Vertical = 0f;
		}

		if (status_brake) {
			vc.brakes.Active = true;
			vc.input.Handbrake = 1.0f;
		} else {
			vc.brakes.Active = false;
			vc.input.Handbrake = 0f;
		}

		//tilt steering
		steeringAngle2 = vc.steering.lowSpeedAngle * (Input.acceleration.x * (StaticManager.gyroSens * 2.0f));
		// Multiplying and then dividing by lowSpeedAngle cancels out, leaving acceleration.x ×
		// gyroSens × 2. With x at 0.3 and gyroSens at 1 that gives 0.6, while x at 0.7 gives 1.4,
		// which the clamp reduces to 1.
		steeringAngle3 = (steeringAngle2 / vc.steering.lowSpeedAngle);


		steeringAngle3 = Mathf.Clamp (steeringAngle3, -1f, 1f);
		// The published value is the steering value times lowSpeedAngle over 100, with the sign
		// flipped: 0.6 with a lowSpeedAngle of 30 gives -0.18. The field is set to the same
		// expression just before the lerp, so the lerp's two ends are equal and it stores that
		// value unchanged.
		StaticManager.controller_acc_angle_fix = steeringAngle3 * vc.steering.lowSpeedAngle / 100.0f*-1;

		steeringAnglecamfix = steeringAngle3 * vc.steering.lowSpeedAngle / 100.0f*-1;
		StaticManager.controller_acc_angle_fix = Mathf.Lerp (steeringAnglecamfix, StaticManager.controller_acc_angle_fix, Time.deltaTime*wheelFreeSpeed );

		vc.input.Horizontal = steeringAngle3;
	}

	private void ResetSteeringWheel(){}

	private void SetController(){
		// Publishes this controller's controltype to StaticManager when Start runs.
		StaticManager.car_control = controltype;

		brakeSprite.alpha = alpha_off;
		gasSprite.alpha = alpha_off;
		gearSprite.alpha = alpha_off;
		car_gear = 1;
	}

	// driving
	private void ChangeGear()
	{
		// The gear is read back from the sprite name, not from car_gear. Only a sprite showing
		// gear_d switches to reverse; any other name, including whatever the sprite starts with,
		// shifts into first. Both branches need the static CarReverseSensor and
		// CarReverseSensorUIController instances to exist.
		if (gearSprite.spriteName == gear_d) {
			CarReverseSensor.controllerInstance.Activate ();
			CarReverseSensorUIController.controllerInstance.Show ();
			vc.transmission.ShiftInto (-1, false);
			gearSprite.spriteName = gear_r;
		} else {
			car_gear = 1; 
			CarReverseSensor.controllerInstance.Deactivate ();
			CarReverseSensorUIController.controllerInstance.Hide ();
			vc.transmission.ShiftInto (1, false);
			gearSprite.spriteName = gear_d;
		}
	}

	private void DoGas(){
		status_gas = true;
		gasSprite.alpha = alpha_on;
	}

	private void DoneGas(){
		status_gas = false;
		gasSprite.alpha = alpha_off;
	}

	private void DoBrake(){
		status_brake = true;
		brakeSprite.alpha = alpha_on;
	}

	private void DoneBrake(){
		status_brake = false;
		brakeSprite.alpha = alpha_off;
	}
}
