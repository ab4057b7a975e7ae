/*
 * Drives NGUI sprites as touch controls: a steering wheel plus gas, brake and gear buttons. Start
 * picks a left or right layout from PlayerPrefs, and setButtonsPos turns each sprite into a
 * screen-pixel hit rectangle. Update gives each control to the finger whose touch begins inside
 * its rectangle and frees it when that finger ends or is cancelled. A held wheel turns by the
 * finger's angular motion around the wheel centre; a free wheel eases back to zero, and the angle
 * is applied as a Z rotation.
 */
using UnityEngine;

public class SteeringWheelController_1 : MonoBehaviour
{
	#region inspector_variables
	/// <summary>
	/// Wheel sprite; it defines the wheel's hit area and is the object rotated by the steering
	/// angle.
	/// </summary>
	public UISprite obj_wheel;

	public UISprite obj_gas_button;
	public UISprite obj_brake_button;
    public UISprite obj_gear_button;
   
    public bool ui_touch_positioned;


    /// <summary>
    /// Screen-pixel centre of the wheel, the pivot for every steering angle.
    /// </summary>
    private Vector2 wheelCenter;
	private Vector2 gasButtonCenter;
	private Vector2 brakeButtonCenter;
	/// <summary>
	/// Unsigned angle between screen up and the wheel finger at its last sample; each move is
	/// measured against it.
	/// </summary>
	private float wheelTempAngle;
	public UILabel label;


	private bool wheelBeingHeld;
	#endregion

	#region public_variables
	public Camera cam;
	public int wheel_counter, gas_counter, brake_counter;
	#endregion


	#region private_variables
	private bool configurationOk;
	private bool UIObjectPositionedOk;
	/// <summary>
	/// Accumulated steering in degrees, clamped to plus or minus maximumAngle and applied as the
	/// wheel's Z rotation.
	/// </summary>
	private float wheelAngle;
	private VO_Pozisyon wheelPosition;
	private VO_Pozisyon position_gas_button;
    private VO_Pozisyon position_gear_button;

    private VO_Pozisyon position_brake_button;
	private Vector3 s_wheelPosition;

    private UIPanel panel;

    private bool forceForward, forceBackWard, forceLeft, forceRight;
    private bool wheelStatus, hand_brake_status;

    private bool breaked;

    /// <summary>
    /// Finger ids owning each control; -1 means no finger owns it.
    /// </summary>
    private int touchId_wheel=-1, touchId_button_gas=-1, touchId_button_brake=-1,touchId_button_handbrake=-1;
	#endregion

	#region ayarlar
	public bool controllerStatus = true;
    public float wheelFreeSpeed = 200f;
    /// <summary>
    /// Steering limit in degrees either way; 500 allows more than one full turn.
    /// </summary>
    public float maximumAngle = 500f;
    #endregion

    private bool doControllerActive = true;
    public UIPanel ppanel;
    public bool car_way_front;

    public void activate()
    {
        GetComponent<UIPanel>().alpha = 1;
    }

    public void controllersActiveWithAnimation()
    {
        doControllerActive = true;
    }

    /// <summary>
    /// Makes the four controls fully opaque; setButtonsPos leaves them at half opacity.
    /// </summary>
    public void controllersActive()
    {


        obj_gas_button.GetComponent<UIWidget>().alpha = 1;
        obj_brake_button.GetComponent<UIWidget>().alpha = 1;
        obj_gear_button.GetComponent<UIWidget>().alpha = 1;
        obj_wheel.GetComponent<UIWidget>().alpha = 1;
    }

    public void de_activate()
    {
        GetComponent<UIPanel>().alpha = 0;
    }

    public void ResetCounters()
    {
        wheel_counter = 0;
        gas_counter = 0;
        brake_counter = 0;
    }

    public void setLeft()
    {
        // Anchors are switched off, given the left-layout offsets and switched on again, and the
        // hit areas are rebuilt half a second later, once the anchors have placed the sprites.
        obj_gas_button.transform.GetComponent<UIAnchor>().enabled = false;
        obj_brake_button.transform.GetComponent<UIAnchor>().enabled = false;
        obj_gear_button.transform.GetComponent<UIAnchor>().enabled = false;
        obj_wheel.transform.GetComponent<UIAnchor>().enabled = false;

        obj_wheel.transform.GetComponent<UIAnchor>().relativeOffset.Set(0.2f, (0.3f));
        obj_brake_button.transform.GetComponent<UIAnchor>().relativeOffset.Set(-0.28f, (0.16f));
        obj_gas_button.transform.GetComponent<UIAnchor>().relativeOffset.Set(-0.11f, (0.24f));
        obj_gear_button.transform.GetComponent<UIAnchor>().relativeOffset.Set(-0.11f, (0.69f));

        obj_gas_button.transform.GetComponent<UIAnchor>().enabled = true;
        obj_brake_button.transform.GetComponent<UIAnchor>().enabled = true;
        obj_gear_button.transform.GetComponent<UIAnchor>().enabled = true;
        obj_wheel.transform.GetComponent<UIAnchor>().enabled = true;

        // Invoke finds the method by name, so renaming setButtonsPos breaks this call without a
        // compile error.
        Invoke("setButtonsPos", 0.5f);
    }

    /// <summary>
    /// Mirror of setLeft with the right-hand offsets.
    /// </summary>
    public void setRight()
    {

        Debug.Log("setRight");
        obj_gas_button.transform.GetComponent<UIAnchor>().enabled = false;
        obj_brake_button.transform.GetComponent<UIAnchor>().enabled = false;
        obj_gear_button.transform.GetComponent<UIAnchor>().enabled = false;
        obj_wheel.transform.GetComponent<UIAnchor>().enabled = false;

        obj_wheel.transform.GetComponent<UIAnchor>().relativeOffset.Set(0.8f, (0.3f));
        obj_gas_button.transform.GetComponent<UIAnchor>().relativeOffset.Set(-0.89f, (0.24f));
        obj_brake_button.transform.GetComponent<UIAnchor>().relativeOffset.Set(-0.74f, (0.16f));
        obj_gear_button.transform.GetComponent<UIAnchor>().relativeOffset.Set(-0.89f, (0.69f));

        obj_gas_button.transform.GetComponent<UIAnchor>().enabled = true;
        obj_brake_button.transform.GetComponent<UIAnchor>().enabled = true;
        obj_gear_button.transform.GetComponent<UIAnchor>().enabled = true;
        obj_wheel.transform.GetComponent<UIAnchor>().enabled = true;

        Invoke("setButtonsPos", 0.5f);
    }

    public void resetAllControls()
    {
        Debug.Log("resetAllControls");
    }

    public void refreshButtonPos()
    {

        Invoke("setButtonsPos", 0.5f);
    }


    void Start()
	{
        // A missing car_control key counts as "left"; any other stored value selects the right
        // layout.
        if (PlayerPrefs.GetString("car_control", "left").Equals("left"))
        {

            setLeft();
        }
        else
        {
            setRight(); 
        }


        panel = NGUITools.FindInParents<UIPanel>(obj_wheel.gameObject);

        // Builds the hit areas at once so Update has them from the first frame; the call scheduled
        // by setLeft or setRight builds them again later.
        setButtonsPos();

        activate();
	}

    VO_Pozisyon GetRectPos2(Transform t)
    {
        return PosHesapla2(t);
    }

    VO_Pozisyon GetRectPos3(Transform t)
    {
        return PosHesapla3(t);
    }

    public void setButtonsPos() {
        Debug.Log("set button pos");
        // The wheel's hit area comes from PosHesapla3 at 1.5 times its sprite size, while the
        // buttons use PosHesapla2 at sprite size.
        wheelPosition = GetRectPos3(obj_wheel.transform);

        obj_gas_button.GetComponent<UIWidget>().alpha = 0.5f;
        obj_brake_button.GetComponent<UIWidget>().alpha = 0.5f;
        obj_gear_button.GetComponent<UIWidget>().alpha = 0.5f;
        obj_wheel.GetComponent<UIWidget>().alpha = 0.5f;

        position_gas_button = GetRectPos2(obj_gas_button.transform);
        position_gear_button = GetRectPos2(obj_gear_button.transform);
        position_brake_button = GetRectPos2(obj_brake_button.transform);
        // Projects the wheel's world position to screen pixels, the same space as touch positions.
        s_wheelPosition = cam.GetComponent<Camera>().WorldToScreenPoint(obj_wheel.transform.position);

        wheelCenter = new Vector2(s_wheelPosition.x, s_wheelPosition.y);

        UIObjectPositionedOk = true;


        ui_touch_positioned = true;
    }

    void Update()
	{
        // With controllerStatus off, touches are ignored and the wheel keeps its current rotation.
        if (!controllerStatus)
        {
            return;
         }

        rectCiz(position_gas_button, Color.red);
		rectCiz(position_brake_button, Color.yellow);
        rectCiz(position_gear_button, Color.yellow);
        rectCiz(wheelPosition, Color.yellow);

        if (Input.touches.Length>0){

			// Each touch is checked against every control, so a touch starting where areas overlap
			// takes all of them.
			foreach (Touch t in Input.touches) {

                if (t.phase == TouchPhase.Began)
                {
                    if (position_gas_button.area.Contains(new Vector2(t.position.x, t.position.y)))
                    
                    {
                        // Only this finger's end or cancel later releases the gas.
                        touchId_button_gas = t.fingerId;
                        obj_gas_button.spriteName = setSpriteActive(obj_gas_button.spriteName);
                        Color gasColor = obj_gas_button.color;
                        obj_gas_button.color=new Color(gasColor.r, gasColor.g, gasColor.b, 255);
                        forceForward = true;
                    }

                    if (position_brake_button.area.Contains(new Vector2(t.position.x, t.position.y)))
                    {
                        touchId_button_brake = t.fingerId;
                        obj_brake_button.spriteName = setSpriteActive(obj_brake_button.spriteName);
                        forceBackWard = true;
                        obj_brake_button.color = new Color(255, 255, 255, 255);
                        breaked = true;
                    }

                    if (wheelPosition.area.Contains(new Vector2(t.position.x, t.position.y)))
                    {
                        Debug.Log("whel");

                        wheelBeingHeld = true;
                        wheelTempAngle = Vector2.Angle(Vector2.up, t.position - wheelCenter);
                        touchId_wheel = t.fingerId;
                        wheelStatus = true;
                    }
                    //gear
                    if (position_gear_button.area.Contains(new Vector2(t.position.x, t.position.y)))
                    {

                        // The gear flips on each touch that begins in its area; no finger is
                        // tracked for it.
                        changeGear();
                        
                    }

                }

            

            // An ended or cancelled touch releases a control.
            if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
                {
                    // Releases are matched by finger id, so lifting another finger leaves a held
                    // control alone.
                    if (t.fingerId == touchId_button_gas)
                    {
                        obj_gas_button.spriteName = setSpritePassive(obj_gas_button.spriteName);
                        touchId_button_gas = -1;

                        forceForward = false;
                        obj_gas_button.color = new Color(1, 1, 1, 0.5f);
                        gas_counter++;

                    }



                    if (t.fingerId == touchId_button_brake)
                    {

                        obj_brake_button.spriteName = setSpritePassive(obj_brake_button.spriteName);

                        touchId_button_brake = -1;
                        forceBackWard = false;
                        breaked = false;
                        obj_brake_button.color = new Color(1, 1, 1, 0.5f);
                        brake_counter++;
                    }

                    if (t.fingerId == touchId_wheel)
                    {
                        touchId_wheel = -1;
                        wheelBeingHeld = false;

                        wheelStatus = false;
                        wheel_counter++;
                    }
                }

                // This also runs in the frame the hold begins, where the angle equals
                // wheelTempAngle and adds nothing; after release wheelStatus is false and this is
                // skipped.
                if(wheelStatus)
                if (t.fingerId == touchId_wheel)
                {
                    Vector2 v2;
                    v2 = Vector2.zero;
                    v2 = t.position;

                    // Vector2.Angle is unsigned, so the side of the centre decides the sign.
                    // Example: centre (500,200) and a hold beginning at (500,300) give 0; moving
                    // to (600,200) gives 90, right of centre, so wheelAngle falls to -90.
                    float angle2 = Vector2.Angle(Vector2.up, v2 - wheelCenter);
                      // Touches within 20 pixels of the centre are skipped, since there tiny moves
                      // swing the angle sharply.
                      if (Vector2.Distance(v2, wheelCenter)> 20f) {
                        if (v2.x > wheelCenter.x)
                        {
                            wheelAngle -= (angle2 - wheelTempAngle);
                        }
                        else
                        {
                            wheelAngle += (angle2 - wheelTempAngle);
                        }
                    }

        
                        // Clamping each sample keeps the wheel from winding past the limit however
                        // far the finger circles.
                        if (wheelAngle > maximumAngle)
                        {
                            wheelAngle = maximumAngle;
                        }
                        else if (wheelAngle < -maximumAngle)
                        {
                            wheelAngle = -maximumAngle;
                        }
                    // Storing the sample even when it was skipped near the centre keeps the next
                    // delta from jumping.
                    wheelTempAngle = angle2;
                }
            }

            // Return to centre while touches exist but none holds the wheel. Example:
            // wheelFreeSpeed 200 and a 0.02 s frame give steps of 4, so 10 goes to 6, then 2, then
            // snaps to 0.
            if (!wheelBeingHeld && !Mathf.Approximately(0f, wheelAngle))
            {
                float diff = wheelFreeSpeed * Time.deltaTime;
                if (Mathf.Abs(diff) > Mathf.Abs(wheelAngle))
                {
                    wheelAngle = 0f;
                    // Returning skips the rotation write this frame; next frame wheelAngle is
                    // zero, this block is skipped and 0 is applied.
                    return;
                }
                if (wheelAngle > 0f)
                {
                    wheelAngle -= diff;
                }
                else
                {
                    wheelAngle += diff;
                }
            }

        }
        else if (!wheelBeingHeld && !Mathf.Approximately(0f, wheelAngle))
        {
            float diff = wheelFreeSpeed * Time.deltaTime;
            if (Mathf.Abs(diff) > Mathf.Abs(wheelAngle))
            {
                wheelAngle = 0f;
                return;
            }
            if (wheelAngle > 0f)
            {
                wheelAngle -= diff;
            }
            else
            {
                wheelAngle += diff;
            }
        }



        // Rotation is set in world space about Z, replacing any rotation the wheel had.
        obj_wheel.transform.rotation = Quaternion.Euler(new Vector3(0, 0, wheelAngle));
   
        
    }

    /// <summary>
    /// Builds a hit area at sprite size: x from localPosition, y from the anchor's mRect.yMin plus
    /// local y. Corners scaled by convert become rectCiz's points; the lower-left and upper-right
    /// are projected by cam into a screen Rect.
    /// </summary>
    VO_Pozisyon PosHesapla2(Transform tt) {


        panel = ppanel;
        UIAnchor u = tt.GetComponent<UIAnchor>();
        float tx=0f, ty= 0f;


        Vector2 v2;
         v2 = Vector2.zero;
         v2 =(Vector2)tt.transform.localPosition;
        

        tx = v2.x;
        ty = v2.y;

        // Example: width 100 and height 60 with tx 20 and ty 40 put the corners at x -30 and 70, y
        // 10 and 70.
        float width = tt.GetComponent<UIWidget>().width;
        float height = tt.GetComponent<UIWidget>().height;



        VO_Pozisyon v= new VO_Pozisyon();

        float panelPixelHeight = cam.GetComponent<Camera>().pixelHeight + (cam.GetComponent<Camera>().pixelHeight) * u.relativeOffset.y;
        panelPixelHeight = 0;

        ty = u.mRect.yMin + v2.y ;



        v.pos_sagUst = convert(new Vector3((width / 2) + tx, (height / 2) + ty + panelPixelHeight, 0));
        v.pos_sagAlt = convert(new Vector3((width / 2) + tx, (-height / 2) + ty + panelPixelHeight, 0));

        v.pos_solAlt = convert(new Vector3((-width / 2) + tx, (-height / 2) + ty + panelPixelHeight, 0));
        v.pos_solUst = convert(new Vector3((-width / 2) + tx, (height / 2) + ty + panelPixelHeight, 0));

     

        Vector3 vln = cam.GetComponent<Camera>().WorldToScreenPoint(v.pos_solAlt);
        Vector3 vrt = cam.GetComponent<Camera>().WorldToScreenPoint(v.pos_sagUst);

        // The Rect starts at the projected lower-left corner; absolute differences keep its size
        // positive.
        v.area = new Rect(vln.x, vln.y, Mathf.Abs(vln.x - vrt.x), Mathf.Abs(vln.y - vrt.y));

        return v;
    }


    /// <summary>
    /// Like PosHesapla2 but at 1.5 times the widget size, so a 200 by 200 wheel gets a 300 by 300
    /// area.
    /// </summary>
    VO_Pozisyon PosHesapla3(Transform tt)
    {


        panel = ppanel;
        UIAnchor u = tt.GetComponent<UIAnchor>();
        float tx = 0f, ty = 0f;


        Vector2 v2;
        v2 = Vector2.zero;
        v2 = (Vector2)tt.transform.localPosition;


        tx = v2.x;
        ty = v2.y;

        float width = tt.GetComponent<UIWidget>().width * 1.5f;
        float height = tt.GetComponent<UIWidget>().height * 1.5f;



        VO_Pozisyon v = new VO_Pozisyon();

        float panelPixelHeight = cam.GetComponent<Camera>().pixelHeight + (cam.GetComponent<Camera>().pixelHeight) * u.relativeOffset.y;
        panelPixelHeight = 0;

        ty = u.mRect.yMin + v2.y;



        v.pos_sagUst = convert(new Vector3((width / 2) + tx, (height / 2) + ty + panelPixelHeight, 0));
        v.pos_sagAlt = convert(new Vector3((width / 2) + tx, (-height / 2) + ty + panelPixelHeight, 0));

        v.pos_solAlt = convert(new Vector3((-width / 2) + tx, (-height / 2) + ty + panelPixelHeight, 0));
        v.pos_solUst = convert(new Vector3((-width / 2) + tx, (height / 2) + ty + panelPixelHeight, 0));



        Vector3 vln = cam.GetComponent<Camera>().WorldToScreenPoint(v.pos_solAlt);
        Vector3 vrt = cam.GetComponent<Camera>().WorldToScreenPoint(v.pos_sagUst);

        v.area = new Rect(vln.x, vln.y, Mathf.Abs(vln.x - vrt.x), Mathf.Abs(vln.y - vrt.y));

        return v;
    }

    /// <summary>
    /// Toggles the gear: "_d" in the sprite name becomes "_r" when leaving forward, and back again.
    /// </summary>
    void changeGear() {

        if (car_way_front)
        {
            obj_gear_button.spriteName = obj_gear_button.spriteName.Replace("_d", "_r");
            car_way_front = false;
        }
        else
        {
            obj_gear_button.spriteName = obj_gear_button.spriteName.Replace("_r", "_d");
            car_way_front = true;
            
        }

    }

    /// <summary>
    /// Debug outline through the four corner points, seen in views that show debug lines, such as
    /// the Scene view.
    /// </summary>
    void rectCiz( VO_Pozisyon a, Color c) {
        Debug.DrawLine(a.pos_solUst, a.pos_sagUst, c);
        Debug.DrawLine(a.pos_solUst, a.pos_solAlt, c);

        Debug.DrawLine(a.pos_solAlt, a.pos_sagAlt, c);
        Debug.DrawLine(a.pos_sagUst, a.pos_sagAlt, c);
    }


    /// <summary>
    /// String.Replace swaps every "_passive" for "_active"; names without it come back unchanged.
    /// </summary>
    string setSpriteActive(string s) {
        Debug.Log("active");
        return s.Replace("_passive", "_active");
    }

    string setSpritePassive(string s) {

        Debug.Log("setSpritePassive");
        return s.Replace("_active", "_passive");
    }

    /// <summary>
    /// Scales x and y by a fixed factor and sets z to 0 before the corners are projected.
    /// </summary>
    Vector3 convert( Vector3 po) {

        return new Vector3((po.x * 0.002777778f), (po.y * 0.002777778f), 0);
      }
}
