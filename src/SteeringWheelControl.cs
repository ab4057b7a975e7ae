/*
 * Reads touch, tilt or on-screen left/right input each frame and turns it into a steering value in
 * difAngle, plus gas and brake flags and a gear toggle, all held in public fields and reachable
 * through the static instance. Start applies saved PlayerPrefs: CONTROL picks the mode (0 wheel, 1
 * gyro, 2 buttons) and shows the matching UI, and WSIZE sizes the wheel. Update runs TouchTest and
 * the spring-back in wheel mode, reads acceleration in gyro mode or copies LEFTRIGHT in button
 * mode, then calls GearTouch in every mode. Touches are classified by TouchIn, which raycasts from
 * the UI camera and maps collider tags to codes.
 */
using UnityEngine;
public class SteeringWheelControl : MonoBehaviour {

	// General
	Camera kamera;
	/// <summary>
	/// Finger that last dragged the wheel, or -1 for none. Only a Moved touch on the wheel sets it,
	/// and a lift of that finger starts the spring-back.
	/// </summary>
	int TouchID = -1;
	public GameObject direksiyon;
	public GameObject direksiyonTexture;
	/// <summary>
	/// Steering output: tAngle / sensWheel in wheel mode (about -360 to 360), acceleration.x * 400
	/// in gyro mode, and LEFTRIGHT (-360 to 360) in button mode.
	/// </summary>
	public float difAngle;
	/// <summary>
	/// GearTouch rebuilds both flags every frame from the touches on the brake and gas buttons.
	/// </summary>
	public bool frenStatus;
	public bool gazStatus;
	/// <summary>
	/// Toggled by OnClickVites; true shows the vites_r sprite.
	/// </summary>
	public bool gearStatus;
	/// <summary>
	/// Sprite names swapped onto the gas, brake and gear sprites to show their pressed or released
	/// state.
	/// </summary>
	public string gazNorm;
	public string gazClick;
	public string frenNorm;
	public string frenClick;
	public string vites_r;
	public string vites_d;
	public GameObject gazSprite;
	public GameObject frenSprite;
	public GameObject frenGyro;
	public GameObject vitesSprite;
	public GameObject LeftRightButtons;
	public GameObject direksiyonButton;

	public UILabel debugAngle;

	//Steering Wheel
	private float sensWheel = 1f;
	private float sensitive = 20;
	float firstAng;
	/// <summary>
	/// Accumulated wheel rotation: TouchTest holds it between -360 and 360, and the spring-back in
	/// Update returns it to 0.
	/// </summary>
	float tAngle;
	/// <summary>
	/// Degrees per frame that the released wheel turns back toward centre.
	/// </summary>
	private float backStep = 20f;
	/// <summary>
	/// Set when the steering finger lifts or slides off the wheel; Update then springs the wheel
	/// back and clears the flag once it reaches centre.
	/// </summary>
	bool touchOut;
	string yon = string.Empty;
	int CONTROL;

	// Gaz Fren Vites
	bool frenStatus_temp;
	bool gazStatus_temp;

	//Jyroskop
	private float g_steering = 400f;

	// Sol Sağ
	bool L_R;
	/// <summary>
	/// Button-mode steering, eased toward -360, 360 or 0 by GearTouch.
	/// </summary>
	private float LEFTRIGHT;

	#region Awake
	public static SteeringWheelControl instance;

	void Awake()
	{
		// Each Awake overwrites the reference, so the most recent one wins.
		instance = this;
	}
	#endregion

	public void ReStart()
	{
		// Re-runs Start so that changed PlayerPrefs (mode, anchor, wheel size) take effect and the
		// wheel resets to centre.
		Start();
	}

	private void InvokeCheckCamera()
	{
		kamera = NGUITools.FindCameraForLayer(gameObject.layer);
    }

	#region Start
	void Start() {

		kamera = NGUITools.FindCameraForLayer(gameObject.layer);
        // Repeats the lookup after 0.5 s, replacing kamera with whatever camera then renders this
        // layer.
        Invoke("InvokeCheckCamera", 0.5f);
		
		CONTROL = PlayerPrefs.GetInt("CONTROL", 0);

		TouchID = -1;

		direksiyon.transform.rotation = Quaternion.Euler(0, 0, 0);

		firstAng = direksiyon.transform.rotation.eulerAngles.z;

		// Overrides the 20 above. A 10° finger move adds 6 to tAngle.
		sensitive = 0.6f;


		// Any CONTROL other than 0, 1 or 2 leaves every object's active state as it was, and
		// Update then sets no steering value.
		if (CONTROL == 0) // Steering Wheel
		{
			frenGyro.SetActive(false);
			frenSprite.SetActive(true);
			direksiyonTexture.SetActive(true);
			direksiyon.SetActive(true);
			direksiyonButton.SetActive(true);
			LeftRightButtons.SetActive(false);
		}
		else if (CONTROL == 1) // Gyro
		{

			// Gyro mode leaves direksiyonButton as it was.
			frenGyro.SetActive(true);
			frenSprite.SetActive(false);
			direksiyonTexture.SetActive(false);
			direksiyon.SetActive(false);
			LeftRightButtons.SetActive(false);
		}
		else if (CONTROL == 2) // Sol Sağ Button
		{
			frenGyro.SetActive(false);
			frenSprite.SetActive(true);
			direksiyonTexture.SetActive(false);
			direksiyon.SetActive(false);
			LeftRightButtons.SetActive(true);
		}

		if (PlayerPrefs.GetInt("ANCHOR", 0) == 0) // left
		{
			LeftFit();
		}
		else
		{
			RightFit();
		}

		// steering wheel boyutu
		int WSIZE = PlayerPrefs.GetInt("WSIZE", 2);
		// Any WSIZE other than 1, 2 or 3 keeps the sprite's current size.
		switch(WSIZE)
		{
			case 1: // Small
				direksiyonTexture.GetComponent<UISprite>().width = 200;
				direksiyonTexture.GetComponent<UISprite>().height = 200;
				break;
			case 2: // Standart
				direksiyonTexture.GetComponent<UISprite>().width = 250;
				direksiyonTexture.GetComponent<UISprite>().height = 250;
				break;
			case 3: // Big
				direksiyonTexture.GetComponent<UISprite>().width = 300;
				direksiyonTexture.GetComponent<UISprite>().height = 300;
				break;
		}
	}



	#endregion
	#region Update
	void Update() {


		if (CONTROL == 0) // Steering
		{
			#region direksiyon
			TouchTest();

			if (touchOut) {
				// Each frame moves tAngle 20 toward zero and turns the texture back by the same
				// amount. From -50 it goes to -30, then -10, then 10 overshoots, so after three
				// frames the angle, both rotations and firstAng are reset to 0 and touchOut is
				// cleared.
				if (tAngle != 0) {

					if (tAngle < 0) {

						Quaternion q = direksiyonTexture.transform.rotation;
						direksiyonTexture.transform.rotation = q * Quaternion.Euler(0, 0, -backStep);
						tAngle += backStep;

						if (tAngle > 0) {
							tAngle = 0;
							direksiyonTexture.transform.rotation = Quaternion.Euler (0, 0, 0);
							direksiyon.transform.rotation = Quaternion.Euler (0, 0, 0);
							firstAng = direksiyon.transform.rotation.eulerAngles.z;
							touchOut = false;
						}

					} else {

						Quaternion q = direksiyonTexture.transform.rotation;
						direksiyonTexture.transform.rotation = q * Quaternion.Euler(0, 0, backStep);
						tAngle -= backStep;

						if (tAngle < 0) {
							tAngle = 0;
							direksiyonTexture.transform.rotation = Quaternion.Euler (0, 0, 0);
							direksiyon.transform.rotation = Quaternion.Euler (0, 0, 0);
							firstAng = direksiyon.transform.rotation.eulerAngles.z;
							touchOut = false;
						}
					}

				} else
					touchOut = false;

				// difAngle is only written here while springing back; during a drag TouchTest sets
				// it, with the same sensWheel.
				difAngle = tAngle / sensWheel;
			}
			#endregion
		}
		else if (CONTROL == 1) // jyroskop
		{
			difAngle = Input.acceleration.x * g_steering;
		}
		else if (CONTROL == 2) // sol sağ button
		{
			difAngle = LEFTRIGHT;
		}

		// GearTouch runs whatever CONTROL is, so gas, brake and the button steering value keep
		// updating in every mode.
		GearTouch();
    }
	#endregion
	void GearTouch()
	{
		// The flags start false each frame, so a button counts as pressed only while some touch is
		// on it, and several touches can press gas and brake together.
		frenStatus_temp = false;
		gazStatus_temp = false;

		bool sol = false;
		bool sag = false;

		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);

			int sonuc = TouchIn(touch);

			if (sonuc == 2) // fren
			{
				frenStatus_temp = true;
			}
			else if (sonuc == 3) // gaz
			{
				gazStatus_temp = true;
			}

			if (sonuc == 8)
				sol = true;
			else if (sonuc == 9)
				sag = true;
		}

        // Right wins when both are held. With deltaTime 0.02 the factor is 0.03, so from 0 the
        // value goes to 10.8, then 21.3, closing 3% of the gap each frame. On release the factor
        // is 0.41, so 100 drops to 59.
        if (sag)
        {
            LEFTRIGHT = Mathf.Lerp(LEFTRIGHT, 360f, Time.deltaTime * 1.5f);
            // The clamp keeps the value on its own side of zero, so switching from left to right
            // first jumps to 0: -100 lerped toward 360 gives -86.2, which clamps to 0.
            LEFTRIGHT = Mathf.Clamp(LEFTRIGHT, 0f, 360f);
        }
        else
        {
            if (sol)
            {
                LEFTRIGHT = Mathf.Lerp(LEFTRIGHT, -360f, Time.deltaTime * 1.5f);
                LEFTRIGHT = Mathf.Clamp(LEFTRIGHT, -360f, 0f);
            }
            else
            {
                LEFTRIGHT = Mathf.Lerp(LEFTRIGHT, 0f, Time.deltaTime * 20.5f);
            }


        }

		gazStatus = gazStatus_temp;
		frenStatus = frenStatus_temp;

		if (gazStatus)
		{
			gazSprite.GetComponent<UISprite>().spriteName = gazClick;
		}
		else
		{
			gazSprite.GetComponent<UISprite>().spriteName = gazNorm;
		}

		if (frenStatus)
		{
			frenSprite.GetComponent<UISprite>().spriteName = frenClick;
		}
		else
		{
			frenSprite.GetComponent<UISprite>().spriteName = frenNorm;
		}

	}

	#region SteeringWheel
	void TouchTest() {

		for (int i = 0; i < Input.touchCount; i++) {
			Touch touch = Input.GetTouch (i);

			// Began only records the reference angle; the rotation and TouchID wait for the first
			// Moved event.
			if (touch.phase == TouchPhase.Began) {
				if (TouchIn (touch) == 1) {
					// The finger's angle on touch-down is the reference for its first move.
					Vector3 wp = kamera.ScreenToWorldPoint (touch.position);
					// The z Euler angle of a quaternion built from the wheel-to-finger offset
					// serves as the finger's angle around the wheel.
					direksiyon.transform.rotation = new Quaternion (direksiyon.transform.position.x - wp.x, direksiyon.transform.position.y - wp.y, 0, 0);
					firstAng = direksiyon.transform.rotation.eulerAngles.z;
				}

			} else if (touch.phase == TouchPhase.Moved) {
				if (TouchIn (touch) == 1) {
					// Publishes the angle from before this move, so difAngle lags tAngle by one
					// move.
					difAngle = tAngle / sensWheel;

					TouchID = touch.fingerId;
					touchOut = false;

					Vector3 wp = kamera.ScreenToWorldPoint (touch.position);
					direksiyon.transform.rotation = new Quaternion (direksiyon.transform.position.x - wp.x, direksiyon.transform.position.y - wp.y, 0, 0);

					float last_angle;
					last_angle = direksiyon.transform.rotation.eulerAngles.z;

					float pat;
					pat = 0;
					// Scaled by 0.6 per degree: moving the finger from 100° to 110° gives 6.
					pat = (last_angle - firstAng) * sensitive;

					firstAng = last_angle;

					Quaternion q = direksiyonTexture.transform.rotation;

					// Steps of 50 or more are dropped as jumps. Crossing the 0/360 seam from 359°
					// to 1° gives (1 - 359) * 0.6 = -214.8, which is ignored, while firstAng has
					// already moved on.
					if ((pat < 50) && (pat > -50)) {

						if (pat < -0.01f) {

							yon = "<--";

							// Within 10 of the stop, the wheel snaps to -360 and tAngle is pinned
							// there. For example, tAngle -345 plus pat -6 gives -351, so it
							// becomes -360.
							if (tAngle + pat < -350f) {

								yon += " Durdur";
								direksiyonTexture.transform.rotation = Quaternion.Euler (0, 0, -360);
								tAngle = -360f;

							}
							else {

								direksiyonTexture.transform.rotation = q * Quaternion.Euler (0, 0, -pat);

								tAngle += pat;

							}

						} else if (pat > 0.01f) {

							yon = "-->";

							if (tAngle + pat > 350f) {

								yon += " Durdur";
								direksiyonTexture.transform.rotation = Quaternion.Euler (0, 0, 360);
								tAngle = 360f;
							}
							else {

								direksiyonTexture.transform.rotation = q * Quaternion.Euler (0, 0, -pat);

								tAngle += pat;
							}

						}
					}

				} else if (Input.touchCount == 1) {
					// A lone finger that moves off the wheel releases it; while other touches are
					// down, the drag state is kept.
					TouchID = -1;
					touchOut = true;
				}

			} else if (touch.phase == TouchPhase.Ended ||
				touch.phase == TouchPhase.Canceled) {
				// Only the finger that dragged the wheel releases it; other lifts are ignored.
				if (TouchID == touch.fingerId)
					touchOut = true;

			}

		}
	}
	#endregion
	#region TouchIn
	int TouchIn(Touch drag) {

		// Casts a ray up to 100 units through the touch point and checks the first collider's tag:
		// 1 wheel, 2 brake, 3 gas, 8 left, 9 right, and 0 for a miss or any other tag.
		Ray ray = kamera.ScreenPointToRay(drag.position);
		RaycastHit hit;

		if (Physics.Raycast(ray.origin, ray.direction, out hit, 100)) {

			if(hit.collider.gameObject.tag == "brake")
				return 2;

			if(hit.collider.gameObject.tag == "gas")
				return 3;

			if(hit.collider.gameObject.tag == "left") // sol buton
				return 8;

			if(hit.collider.gameObject.tag == "right") // sağ buton
				return 9;

			if (hit.collider.gameObject.transform.tag == "steeringwheel")
				return 1;

		}

		return 0;
	}
	#endregion

	public void OnClickVites()
	{
		// Each call flips gearStatus and the sprite: true shows vites_r, false shows vites_d.
		if (!gearStatus)
		{
			gearStatus = true;
			vitesSprite.GetComponent<UISprite>().spriteName = vites_r;
		}
		else
		{
			gearStatus = false;
			vitesSprite.GetComponent<UISprite>().spriteName = vites_d;
		}

	}

	#region Sol Sag
	void LeftFit()
	{
		// RightFit changes nothing, so the ANCHOR preference only decides whether L_R is set
		// false.
		L_R = false;
	}

	void RightFit()
	{

	}


	void rotateControls()
	{
		if (L_R)
		{
			LeftFit();
		}
		else
		{
			RightFit();
		}
	}
	#endregion

}
