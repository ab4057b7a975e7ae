/*
 * Touch controls for the vehicle: a steering wheel, gas, brake and gear buttons, each found by
 * raycasting a new touch against tagged 2D colliders. Each control stores the finger that owns it,
 * so several fingers work at once and a release clears only its own control. The wheel angle
 * builds up from the change in the touch's angle around the wheel centre and is clamped to
 * ±maxAngle. The wheel springs back when released and is scaled into -1..1 steering. vc, car_gear
 * and controltype are members inherited from UserController.
 */
using UnityEngine;

public class ControllerSteeringWheel : UserController
{
	public float steeringAngle = 0;
    public float steeringAngleBoost = 1;
    public float centerDeadZoneRadius = 1;
	public float wheelFreeSpeed = 10;

	public float steeringAngle2 = 0;

	/// <summary>
	/// 500 degrees is just under 1.4 turns each way.
	/// </summary>
	float maxAngle = 50f * 10f;
	private float steeringAngleNew, steeringAngleTemp;

	/// <summary>
	/// -1 means no finger holds the control; any other value is the owning Touch.fingerId.
	/// </summary>
	int finger_steeringWheel = -1;
	int finger_gas = -1;
	int finger_brake = -1;
	int finger_gear = -1;
	private float steeringAngleOffset;

	public UISprite steeringWheelSprite;

	public UISprite gasSprite;
	public UISprite brakeSprite;

	public UISprite gearSprite;

	public GameObject steeringWheelButton;
	public GameObject gasButton;
	public GameObject brakeButton;
	public GameObject gearButton;

	bool steeringStatus = false;

	public float max_steeringAngle;


	bool status_gas = false;
    bool status_brake = false;

	bool status_left = false;
	bool status_right = false;
	bool status_steering = false;

	float alpha_on = 1f;
	float alpha_off = 0.5f;
	
	public bool use_userController;
	float steeringWheelRotationSpeed;

    public float carAccelerationBoost, carDeccelerationBoost;

	public string gear_r, gear_n, gear_d;
	void Awake(){
		
	}
	// Use this for initialization
	void Start () {
		Debug.Log("ControllerSteeringWheel:Started");
		SetController();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.touchCount > 0)
		{
			foreach (Touch touch in Input.touches)
			{

				if (touch.phase == TouchPhase.Began)
				{
					RaycastHit2D hit = Physics2D.Raycast(UICamera.mainCamera.ScreenToWorldPoint(touch.position), Vector2.zero);
					if (hit.collider != null)
					{

						if (hit.collider.CompareTag("user_controller_steering_wheel"))
						{
							if (finger_steeringWheel == -1)
							{
								finger_steeringWheel = touch.fingerId;
								steeringStatus = true;
								// Vector2.Angle is unsigned (0 to 180) from straight up, so the
								// side of the centre chooses the sign when steering.
								steeringAngleTemp = Vector2.Angle(Vector2.up, UICamera.mainCamera.ScreenToWorldPoint(touch.position) - steeringWheelSprite.transform.position);
								DoSteering();
							}
						}

						if (hit.collider.CompareTag("user_controller_gas"))
						{
							if (finger_gas == -1)
							{
								finger_gas = touch.fingerId;
								DoGas();
							}
						}

						if (hit.collider.CompareTag("user_controller_brake"))
						{
							if (finger_brake == -1)
							{
								finger_brake = touch.fingerId;
								DoBrake();

							}
						}


						if (hit.collider.CompareTag("user_controller_gear"))
						{
							// Gear has no owner check, so every new touch on the button flips the
							// gear.
							finger_gear = touch.fingerId;
							ChangeGear();
						}

					}
				}

				// An ended or cancelled touch frees only the controls that finger owns.
				if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
				{

					if (finger_steeringWheel == touch.fingerId)
					{
						steeringStatus = false;
						DoneSteering();
						finger_steeringWheel = -1;
					}

					if (finger_gas == touch.fingerId)
					{
						DoneGas();
						finger_gas = -1;
					}

					if (finger_brake == touch.fingerId)
					{
						DoneBrake();
						finger_brake = -1;
					}
				}

				if (steeringStatus && touch.fingerId == finger_steeringWheel)
				{
					// The angle only updates while the finger is still over some 2D collider;
					// otherwise the wheel keeps its angle.
					if ((Physics2D.Raycast(UICamera.mainCamera.ScreenToWorldPoint(touch.position), Vector2.zero)).collider != null)
					{


						steeringAngleNew = Vector2.Angle(Vector2.up, UICamera.mainCamera.ScreenToWorldPoint(touch.position) - steeringWheelSprite.transform.position);

						// Inside centerDeadZoneRadius the change is skipped, but steeringAngleTemp
						// still updates, so the wheel does not jump when the finger leaves the
						// zone. For example, on the right of the centre an angle moving from 30 to
						// 40 adds 10; on the left the same move takes 10 away.
						if (Vector2.Distance(UICamera.mainCamera.ScreenToWorldPoint(touch.position), steeringWheelSprite.transform.position) > centerDeadZoneRadius)
						{
							if (UICamera.mainCamera.ScreenToWorldPoint(touch.position).x > steeringWheelSprite.transform.position.x)
							{
								steeringAngle = steeringAngle + (steeringAngleNew - steeringAngleTemp);
							}
							else
							{
								steeringAngle = steeringAngle - (steeringAngleNew - steeringAngleTemp);
							}
						}

						steeringAngleTemp = steeringAngleNew;
						if (steeringAngle > maxAngle) { steeringAngle = maxAngle; }

						else if (steeringAngle < -maxAngle) { steeringAngle = -maxAngle; }
					}

					steeringWheelButton.transform.eulerAngles = new Vector3(0, 0, -steeringAngle);
				}
			}
		}

		if(status_gas){
			vc.input.Vertical = 1f;
		} else {
			vc.input.Vertical = 0f;
		}

		// The brake button also applies full handbrake.
		if(status_brake){
			vc.brakes.Active = true;
			vc.input.Handbrake = 1f;
		} else {
			vc.brakes.Active = false;
			vc.input.Handbrake = 0f;
		}

		if (!steeringStatus)
		{
			ResetSteeringWheel();
		}

		// For example, steeringAngle 250 with max_steeringAngle 500 gives 0.5. With a smaller
		// max_steeringAngle, the clamp holds input at ±1 before the wheel reaches maxAngle.
		steeringAngle2 = steeringAngle / max_steeringAngle;
		steeringAngle2 = Mathf.Clamp(steeringAngle2, -1, 1);
		vc.input.Horizontal = steeringAngle2;
	}



	/// <summary>
	/// Moves the angle toward 0 by wheelFreeSpeed each frame, not scaled by time, and snaps to 0
	/// once the remainder is smaller than that step. For example, 25 at speed 10 goes to 15, then
	/// 5, then 0.
	/// </summary>
	private void ResetSteeringWheel()
	{
		

		if (!Mathf.Approximately(0, steeringAngle))
		{
			
			float deltaAngle = wheelFreeSpeed;
			


			if (Mathf.Abs(deltaAngle) > Mathf.Abs(steeringAngle))
			{
				steeringAngle = 0;
				return;
			}


			else if (steeringAngle > 0)
			{
				steeringAngle -= deltaAngle;
			}

			else
			{
				steeringAngle += deltaAngle;

			}
		}

		steeringWheelButton.transform.eulerAngles = new Vector3(0, 0, -steeringAngle);
	}

	/// <summary>
	/// Writes controltype to StaticManager.car_control, dims every button and sets car_gear to 1.
	/// </summary>
	private void SetController()
	{
		StaticManager.car_control = controltype;
        brakeSprite.alpha = alpha_off;
        gasSprite.alpha = alpha_off;
        gearSprite.alpha = alpha_off;

		steeringWheelSprite.alpha = alpha_off;
		car_gear = 1;
	}

	private void DoSteering()
    {
        steeringWheelSprite.alpha = alpha_on;
    }

	private void DoneSteering()
	{
		steeringWheelSprite.alpha = alpha_off;
	}

	private void DoGas()
	{
        status_gas = true;
		gasSprite.alpha = alpha_on;
    }

	private void DoneGas()
	{
        status_gas = false;
		gasSprite.alpha = alpha_off;
	}

    private void DoBrake()
    {
        status_brake = true;
        brakeSprite.alpha = alpha_on;
    }


    private void DoneBrake()
    {
        status_brake = false;
        brakeSprite.alpha = alpha_off;
    }

    /// <summary>
    /// The toggle depends on the sprite name, not on the transmission. Showing gear_d leads to
    /// reverse; any other name, gear_n included, leads to drive.
    /// </summary>
    public void ChangeGear()
	{
        if (gearSprite.spriteName == gear_d)
        {
            CarReverseSensor.controllerInstance.Activate();
            CarReverseSensorUIController.controllerInstance.Show();
            vc.transmission.ShiftInto(-1, false);
            gearSprite.spriteName = gear_r;
        }
        else
        {
            car_gear = 1;
            CarReverseSensor.controllerInstance.Deactivate();
            CarReverseSensorUIController.controllerInstance.Hide();
            vc.transmission.ShiftInto(1, false);
            gearSprite.spriteName = gear_d;
        }

    }

	
}
