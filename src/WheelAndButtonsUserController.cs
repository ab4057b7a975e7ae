/*
 * Drives the on-screen gas and brake buttons of a vehicle UserController from NGUI touches. Awake
 * takes a UIPanel three parents up, and Start finds helper objects and calls ResetComponents,
 * which caches the button sprites, dims them to half alpha and computes world-space rects from
 * their BoxCollider2D. Each Update calls UpdateMobileControllers, which scans
 * UICamera.activeTouches, sets pressed_gas and pressed_brake, and lights the matching sprite at
 * full alpha. DebugCollider and DebugSphere show a rect as lines or as four spheres.
 */
using UnityEngine;
using NWH.VehiclePhysics;
using System;

public class WheelAndButtonsUserController : UserController {

	public GameObject brakeButton;
	public GameObject gasButton;
	public GameObject steeringWheel;
	public GameObject gearButton;

	UISprite brakeSprite;
	UISprite gasSprite;
	UISprite gearSprite;

	public GameObject buttonTest;
	public UISprite testSprite;
	/// <summary>
	/// Full alpha marks a pressed button, half alpha a released one.
	/// </summary>
	float active_alpha = 1f;
	float pasive_alpha = 0.5f;

	int touchId_wheel = -1;
	int touchId_button_gas = -1;
	int touchId_button_brake = -1;
	int touchId_button_handbrake = -1;
	int touchId_button_gear = -1;


	Camera cam;
	UIPanel p;
	Rect rect_steeringwheel;
	Rect rect_button_gas, rect_button_gear, rect_button_brake, rect_test;

	UICamera uiCam ;

	#region unity_functions
	bool measure_steering_wheel = false;
	bool  gas_status = false;
	bool  brake_status = false;

	GameObject UserCarController;


	void Awake(){
		// Needs three levels of parents above this object; p is the UIPanel on the third.
		p = transform.parent.transform.parent.transform.parent.GetComponent<UIPanel> ();
	}

	void Start()
	{
		UserCarController = GameObject.Find ("UserCarController");
		// The UICamera here and the Camera in ResetComponents are both taken from the direct
		// parent.
		uiCam = transform.parent.transform.GetComponent<UICamera> ();

		ResetComponents ();
	}

	/// <summary>
	/// Each button field must be assigned, each object needs a UISprite, and each rect needs a
	/// BoxCollider2D on its object.
	/// </summary>
	void ResetComponents()
	{
		
		cam = transform.parent.GetComponent<Camera> ();
		brakeSprite = brakeButton.transform.GetComponent<UISprite> ();
		gasSprite = gasButton.transform.GetComponent<UISprite> ();
		gearSprite = gearButton.transform.GetComponent<UISprite> ();
		testSprite = buttonTest.transform.GetComponent<UISprite> ();

		brakeSprite.alpha = pasive_alpha;
		gasSprite.alpha = pasive_alpha;
		gearSprite.alpha = pasive_alpha;
		testSprite.alpha = pasive_alpha;


		rect_button_gas = ColliderToRect (gasButton.transform.GetComponent<BoxCollider2D> (), gasButton.transform);
		rect_button_brake = ColliderToRect (brakeButton.transform.GetComponent<BoxCollider2D>(), brakeButton.transform);
		rect_button_gear = ColliderToRect (gearButton.transform.GetComponent<BoxCollider2D>(), gearButton.transform);
		rect_steeringwheel = ColliderToRect (steeringWheel.transform.GetComponent<BoxCollider2D>(), steeringWheel.transform);
		rect_test = ColliderToRect (buttonTest.transform.GetComponent<BoxCollider2D>(), buttonTest.transform);
	}

	void Update()
	{
		UpdateMobileControllers ();
	}

	/// <summary>
	/// Box from offset plus or minus half the size, taken to world space by the transform. Position
	/// x 2, offset 0, size 4 spans x 0 to 4. Abs keeps width and height positive under mirroring.
	/// </summary>
	Rect ColliderToRect(BoxCollider2D collider, Transform t)
	{
		float y_up = collider.offset.y+ (collider.size.y/2);
		float y_down = collider.offset.y- (collider.size.y/2);
		float x_left = collider.offset.x- (collider.size.x/2);
		float x_right = collider.offset.x+ (collider.size.x/2);

		Vector3 lup = new Vector3 (x_left, y_up, 0);
		Vector3 rup = new Vector3 (x_right, y_up, 0);
		Vector3 lb = new Vector3 (x_left, y_down, 0);
		Vector3 rb = new Vector3 (x_right, y_down, 0);

		t.TransformPoint(lup);
		rup = t.TransformPoint (rup);
		lb = t.TransformPoint (lb);
		t.TransformPoint (rb);

		// The rect is built from the transformed lower-left and upper-right corners only.
		return new Rect (lb.x, lb.y, Mathf.Abs(lb.x-rup.x),  Mathf.Abs(lb.y-rup.y));
	}

	string touchString;
	Touch touch_debug; 
	float pscale;
	int touch_count;


	public void UpdateMobileControllers()
	{

		// Buttons are matched by object name, so renaming "ButtonGas" or "ButtonBrake" stops them
		// registering.
		// The flags hold only while a touch is on the button.
		pressed_gas = false;
		// Two touches can press gas and brake at once, and the list of touched object names is
		// logged every frame that has touches.
		pressed_brake = false;
		if (UICamera.activeTouches.Count > 0) {


			touchString = "";
			touchString += "Touch:" + UICamera.activeTouches.Count;
		
			foreach (UICamera.MouseOrTouch t in UICamera.activeTouches) {
				touchString += "\nTouch:" + t.current.name;
			
				if (t.current.name.Equals ("ButtonGas")) {
					pressed_gas = true;
				}
				if (t.current.name.Equals ("ButtonBrake")) {
					pressed_brake = true;
				}

			
			}
			Debug.Log (touchString);
		}

		if (pressed_gas) {
			// The alpha is assigned only when it differs from the target.
			if (gasSprite.alpha != active_alpha) {
				gasSprite.alpha = active_alpha;
			}
		} else {
			if (gasSprite.alpha != pasive_alpha) {
				gasSprite.alpha = pasive_alpha;
			}
		}

		if (pressed_brake) {
			if (brakeSprite.alpha != active_alpha) {
				brakeSprite.alpha = active_alpha;
			}
		} else {
			if (brakeSprite.alpha != pasive_alpha) {
				brakeSprite.alpha = pasive_alpha;
			}
		}

	}

	void DebugCollider(Rect a, Transform t)
	{
		float z = 0;

		// Draws the rect's four edges in blue at z 0, for a single frame.
		Debug.DrawLine (new Vector3 (a.xMin, a.yMin, z), new Vector3 (a.xMax, a.yMin, 0), Color.blue);
		Debug.DrawLine (new Vector3 (a.xMin, a.yMin, z), new Vector3 (a.xMin, a.yMax, 0), Color.blue);
		Debug.DrawLine (new Vector3 (a.xMin, a.yMax, z), new Vector3 (a.xMax, a.yMax, 0), Color.blue);
		Debug.DrawLine (new Vector3 (a.xMax, a.yMin, z), new Vector3 (a.xMax, a.yMax, 0), Color.blue);
	}

	void DebugSphere(Rect rect, Transform t)
	{
		float z = 0;
		Debug.Log ("debug collider draw");
		// Each call creates four new spheres at the rect's corners, named after t with the
		// suffixes _LT, _RT, _LB and _RB.
		GameObject newgo = GameObject.CreatePrimitive (PrimitiveType.Sphere);
		newgo.transform.localPosition = new Vector3 (rect.xMin, rect.yMax, z);
		newgo.transform.name = t.transform.name + "_LT";

		GameObject newgo2 = GameObject.CreatePrimitive (PrimitiveType.Sphere);
		newgo2.transform.localPosition = new Vector3 (rect.xMax, rect.yMax, z);
		newgo2.transform.name = t.transform.name + "_RT";

		GameObject newgo3 = GameObject.CreatePrimitive (PrimitiveType.Sphere);
		newgo3.transform.localPosition = new Vector3 (rect.xMin, rect.yMin, z);
		newgo3.transform.name = t.transform.name + "_LB";

		GameObject newgo4 = GameObject.CreatePrimitive (PrimitiveType.Sphere);
		newgo4.transform.localPosition = new Vector3 (rect.xMax, rect.yMin, z);
		newgo4.transform.name = t.transform.name + "_RB";
	}
	#endregion

	/// <summary>
	/// UpdateMobileControllers resets and sets these flags every frame.
	/// </summary>
	bool pressed_gas = false;
	bool pressed_brake = false;
	bool pressed_steering_wheel = false;

}
