/*
 * Touch controls with separate left and right steering buttons, gas, brake and a gear toggle,
 * feeding the vehicle controller vc inherited from UserController. Each frame, Update hit-tests
 * newly begun touches against tagged 2D colliders and records which finger owns each button, so
 * lifting that finger releases it. It then writes the button states into vc.input as throttle,
 * handbrake and a steering value kept between -1 and 1. Holding a steering button moves the angle
 * at a steady rate; releasing it lets the angle return to zero.
 */
using UnityEngine;

public class ControllerTwoButton : UserController
{
	public float wheelFreeSpeed = 10f;

	public float steeringAngle;

	private float max_steeringAngle;
	public float maxAngle = 500.0f;

	//polling variables
	private float alpha_on = 1.0f;
	private float alpha_off = 0.5f;

	/// <summary>
	/// -1 means no finger owns the button; a held button ignores further fingers until its owner
	/// lifts.
	/// </summary>
	private int finger_left = -1;
	private int finger_right = -1;
	private int finger_gas = -1;
	private int finger_brake = -1;
	private int finger_gear = -1;

	////////////////////
	// export sprites
	////////////////////
	public UISprite leftSprite;
	public UISprite rightSprite;
	public UISprite gasSprite;
	public UISprite brakeSprite;
	public UISprite gearSprite;

	//export gameobjects
	public GameObject leftButton;
	public GameObject rightButton;
	public GameObject gasButton;
	public GameObject brakeButton;
	public GameObject gearButton;

	public string gear_r;
	public string gear_n;
	public string gear_d;
    
	////////////////////
	public bool use_userController;

	private float steeringWheelRotationSpeed;

	public float carAccelerationBoost;
	public float carDeccelerationBoost;

	public float steeringAngleIncrement;
	public float steeringAngleDecrement;

    // Buttons
    private bool status_gas;
    private bool status_brake;
    private bool status_left;
    private bool status_right;

    // Steering
    private bool status_steering;
    private bool steeringWheelTurnBack;

    void Awake() {
	}

	// Use this for initialization
	private void Start()
	{
		UnityEngine.Debug.Log ("ControllerSteeringWheel:Started");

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

					// Casts a zero-length ray at the touch's world point under the UI camera, so
					// only a 2D collider lying directly under the finger is hit.
					RaycastHit2D hit = Physics2D.Raycast(UICamera.mainCamera.ScreenToWorldPoint(touch.position), Vector2.zero);

					if (hit.collider != null)
					{
						if (hit.collider.CompareTag ("user_controller_left") && finger_left == -1) {
							finger_left = touch.fingerId;
							DoLeft ();
						}

						if (hit.collider.CompareTag ("user_controller_right") && finger_right == -1) {
							finger_right = touch.fingerId;
							DoRight ();
						}

						if (hit.collider.CompareTag ("user_controller_gas") && finger_gas == -1) {
							finger_gas = touch.fingerId;
							DoGas ();
						}

						if (hit.collider.CompareTag ("user_controller_brake") && finger_brake == -1) {
							finger_brake = touch.fingerId;
							DoBrake ();
						}

						// Unlike the other buttons, the gear is not tied to a free finger, so
						// every new touch on it toggles the gear once and no release step follows.
						if (hit.collider.CompareTag ("user_controller_gear")) {
							finger_gear = touch.fingerId;
							ChangeGear ();
						}

					}

                }

                if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                {

					if (finger_left == touch.fingerId) {
						DoneLeft ();
						finger_left = -1;
					}
					if (finger_right == touch.fingerId) {
						DoneRight ();
						finger_right = -1;
					}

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


        // Gas
		if (status_gas) {
			vc.input.Vertical = 1f;
		} else {
			vc.input.Vertical = 0f;
		}
		

        // Brake
		if (status_brake) {
			// Brake drives both the handbrake input and the brakes' Active flag, and both are
			// cleared on every frame the button is up.
			vc.input.Handbrake = 1f;
			vc.brakes.Active = true; 
		} else {
			vc.input.Handbrake = 0f;
			vc.brakes.Active = false;
		}

        // Wheel
        if (status_steering)
        {
            if (status_left)
            {
                // The angle changes by steeringAngleIncrement per second. With an increment of 2
                // at 60 fps, it moves about 0.033 per frame and reaches full lock from center in
                // half a second. With both buttons held, the two changes cancel.
                steeringAngle -= steeringAngleIncrement * Time.deltaTime;
            }

            if (status_right)
            {
                steeringAngle += steeringAngleIncrement * Time.deltaTime;
            }

			UnityEngine.Debug.Log ("steeringAngle:" + steeringAngle.ToString());
			steeringAngle = Mathf.Clamp (steeringAngle, -1, 1);
            
        }
        else
        {
            // Return to center runs at increment × decrement per second and snaps to 0 once within
            // 9% of that rate. With 2 and 3, the rate is 6 per second and the snap band is 0.54,
            // so at 60 fps an angle of 0.8 steps to 0.7, then 0.6, then 0.5, which lies inside the
            // band and becomes 0. Without turnBack, the angle holds where it was left.
            if (steeringWheelTurnBack == true)
            {
                if (steeringAngle>0)
                {
                    steeringAngle -= steeringAngleIncrement * steeringAngleDecrement * Time.deltaTime;
                    if (steeringAngle <= (steeringAngleIncrement * steeringAngleDecrement * 0.09f))
                    {
                        steeringAngle = 0;
                        steeringWheelTurnBack = false;
                    }
                }
                else
                {
                    steeringAngle += steeringAngleIncrement * steeringAngleDecrement * Time.deltaTime;
                    if (steeringAngle >= -1*(steeringAngleIncrement * steeringAngleDecrement * 0.09f))
                    {
                        steeringAngle = 0;
                        steeringWheelTurnBack = false;
                    }
                }
            }
			steeringAngle = Mathf.Clamp (steeringAngle, -1, 1);
            //keep wheel angle if no force on buttons
        }

        // Commit to vehiclecontroller input
		vc.input.Horizontal = steeringAngle;

    }

	private void SetController(){
		brakeSprite.alpha = alpha_off;
		gasSprite.alpha = alpha_off;
		gearSprite.alpha = alpha_off;
		leftSprite.alpha = alpha_off;
		rightSprite.alpha = alpha_off;
		// Starts in gear 1 with every button dimmed; ChangeGear only acts when car_gear is 1 or
		// -1.
		car_gear = 1;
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

	private void DoLeft(){
		status_left = true;
		status_steering = true;
		leftSprite.alpha = alpha_on;
	}

	/// <summary>
	/// If the right button is still held, the angle jumps to 0 and steering stays active, so the
	/// right button then steers from center. Otherwise the return to center starts.
	/// </summary>
	private void DoneLeft(){
		if (status_right == false) {
			steeringWheelTurnBack = true;
			status_steering = false;
		} else {
			steeringAngle = 0;
		}
		status_left = false;
		leftSprite.alpha = alpha_off;
	}



	private void DoRight(){
		status_right = true;
		status_steering = true;
		rightSprite.alpha = alpha_on;

	}

	private void DoneRight(){
		if (status_left == false) {
			steeringWheelTurnBack = true;
			status_steering = false;
		} else {
			steeringAngle = 0;
		}
		status_right = false;
		rightSprite.alpha = alpha_off;
	}

	private void ChangeGear()
	{
		// Toggles between drive (1) and reverse (-1), updating the gear sprite and the
		// transmission. Any other car_gear value leaves everything unchanged.
		if (car_gear == 1) {
			car_gear = -1;
			gearSprite.spriteName = gear_r;
			vc.transmission.ShiftInto (-1, false);
			return;
		}
		if (car_gear == -1) {
			car_gear = 1; 
			gearSprite.spriteName = gear_d;
			vc.transmission.ShiftInto (1, false);
			return;
		}
	}
        
}
