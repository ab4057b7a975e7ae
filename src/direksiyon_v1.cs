/*
 * Turns touch controls into driving input exposed as public fields: difAngle steers, gazStatus and
 * frenStatus are the gas and brake, and gearStatus is the gear toggle. The saved CONTROL mode
 * picks the steering source: 0 drags an on-screen wheel, 1 tilts the device, 2 uses left/right
 * buttons. Each Update sets difAngle for the active mode, then GearTouch scans all touches for
 * pedal and button hits. TouchIn is the shared hit test: it raycasts from the UI camera and maps
 * the hit collider's tag to a code.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class direksiyon_v1 : MonoBehaviour
{
    /// <summary>
    /// UI camera for this object's layer; all raycasts and screen-to-world conversions go through
    /// it.
    /// </summary>
    Camera kamera;
    public GameObject direksiyon;
    public GameObject direksiyonTexture;
    public float difAngle;
    public bool frenStatus, gazStatus, gearStatus;
    public string gazNorm, gazClick, frenNorm, frenClick;
    public string vites_r, vites_d;
    public GameObject gazSprite, frenSprite, frenGyro, vitesSprite;

    public GameObject LeftRightButtons;
    public GameObject direksiyonButton;

    [Tooltip("dev: kontrollerdeki büyük ve küçük boyut ayarı için kullanılacak")]
    public UILabel debugAngle;

    /// <summary>
    /// Wheel angle at the previous touch sample; each move uses the change since then.
    /// </summary>
    float firstAng;
    /// <summary>
    /// Accumulated wheel rotation in degrees, kept within -360..360 while dragging and eased back
    /// to 0 after release.
    /// </summary>
    float tAngle;
    /// <summary>
    /// fingerId of the finger that last moved the wheel, or -1.
    /// </summary>
    int TouchID = -1;
    /// <summary>
    /// While set, Update turns the wheel back toward centre.
    /// </summary>
    bool touchOut;
    [Tooltip("dev: Buradaki sensivite degeri fiziksel direksiyon simülasyonu için kullanılıyor ")]
    [SerializeField]
    float sensitive = 20.0f;
    string yon = string.Empty;
    [Tooltip("dev: direksiyonun back step hareketi")]
    [SerializeField]
    float backStep = 20.0f;
    [SerializeField]
    float sensWheel = 1.0f;
    [SerializeField]
    float g_steering = 400.0f;
    int CONTROL;
    bool frenStatus_temp;
    bool gazStatus_temp;
    [Tooltip("dev: belki araç değiştirme için kullanılabilir")]
    public static direksiyon_v1 instance;
    bool L_R;

    [Tooltip("dev: Left & Right Controller State")]
    float LEFTRIGHT;
    void Awake()
    {
        instance = this;
    }
    /// <summary>
    /// Re-runs Start, which re-reads the saved mode, anchor and size and recentres the wheel.
    /// </summary>
    public void ReStart() {
        Start();
    }
    void InvokeCheckCamera()
    {
        kamera = NGUITools.FindCameraForLayer(gameObject.layer);
    }
    void Start()
    {
        kamera = NGUITools.FindCameraForLayer(gameObject.layer);
        // The camera is looked up again 0.5 s later, replacing the reference found here.
        Invoke("InvokeCheckCamera",0.5f);
        CONTROL = PlayerPrefs.GetInt("CONTROL", 0);
        TouchID = -1;

        direksiyon.transform.rotation = Quaternion.Euler(0, 0, 0);
        firstAng = direksiyon.transform.rotation.eulerAngles.z;
        // The serialized value is overwritten with 0.6 on every Start.
        sensitive = 0.6f;
		// Mode 0 shows the draggable wheel, mode 1 hides it and shows frenGyro in place of the
		// brake sprite, and mode 2 shows the left/right buttons; any other value changes nothing.
		if (CONTROL == 0) {
			frenGyro.SetActive (false);
			frenSprite.SetActive (true);
			direksiyonTexture.SetActive (true);
			direksiyon.SetActive (true);
            direksiyonButton.SetActive(true);
            LeftRightButtons.SetActive(false);
        } else if (CONTROL == 1) {
			frenGyro.SetActive (true);
			frenSprite.SetActive (false);
			direksiyonTexture.SetActive (false);
			direksiyon.SetActive (false);
            LeftRightButtons.SetActive(false);
        }else if (CONTROL == 2) {
            frenGyro.SetActive(false);
            frenSprite.SetActive(true);
            direksiyonTexture.SetActive(false);
            direksiyon.SetActive(false);
            LeftRightButtons.SetActive(true);
        }

        if (PlayerPrefs.GetInt("ANCHOR", 0) == 0) {
            LeftFit();
		} else{
            RightFit();
        }
        // Sets the wheel sprite size: 1 gives 200, 2 (the default) gives 250 and 3 gives 300
        // pixels square; other values keep the current size.
        switch (PlayerPrefs.GetInt("WSIZE", 2))
        {
            case 1:
                direksiyonTexture.GetComponent<UISprite>().width = 200;

                direksiyonTexture.GetComponent<UISprite>().height = 200;
                break;
            case 2:
                direksiyonTexture.GetComponent<UISprite>().width = 250;

                direksiyonTexture.GetComponent<UISprite>().height = 250;
                break;
            case 3:
                direksiyonTexture.GetComponent<UISprite>().width = 300;

                direksiyonTexture.GetComponent<UISprite>().height = 300;
                break;
        }
    }
    void Update()
    {
		if (CONTROL == 0) {
			TouchTest ();
			if (touchOut) {
				// Each frame the sprite turns backStep toward centre and tAngle moves by the same
				// amount. Once tAngle crosses 0, the wheel snaps to 0 and touchOut clears: -50
				// with backStep 20 goes -30, -10, then +10, which resets to 0.
				if (tAngle != 0) {
					if (tAngle < 0) {
						direksiyonTexture.transform.rotation *= Quaternion.Euler (0, 0, -backStep);
						tAngle += backStep;
						if (tAngle > 0) {
							tAngle = 0;
							direksiyonTexture.transform.rotation = Quaternion.Euler (0, 0, 0);
							direksiyon.transform.rotation = Quaternion.Euler (0, 0, 0);
							firstAng = direksiyon.transform.rotation.eulerAngles.z;
							touchOut = false;
						}
					} else {
						direksiyonTexture.transform.rotation *= Quaternion.Euler (0, 0, backStep);
						tAngle -= backStep;
						if (tAngle < 0) {
							tAngle = 0;
							direksiyonTexture.transform.rotation = Quaternion.Euler (0, 0, 0);
							direksiyon.transform.rotation = Quaternion.Euler (0, 0, 0);
							firstAng = direksiyon.transform.rotation.eulerAngles.z;
							touchOut = false;
						}
					}
				} else {
					touchOut = false;
				}
				// The same sensWheel as during the drag, so the output does not jump on release.
				difAngle = tAngle / sensWheel;
			}
		} else if (CONTROL == 1) {
			// Tilt mode: a sideways tilt of 0.5 g with g_steering 400 gives 200.
			difAngle = Input.acceleration.x*g_steering;
        } else if (CONTROL == 2) {
            // Uses the value that GearTouch eased on the previous frame.
            difAngle = LEFTRIGHT;
        }
        // Runs in every mode, so pedals and LEFTRIGHT update even while the wheel is used.
        GearTouch();
    }
    private void GearTouch()
    {
        // The pedal flags are rebuilt every frame, so a pedal reads as pressed only while some
        // touch, in any phase, is on it.
        frenStatus_temp = false;
        gazStatus_temp = false;
        bool left = false;
        bool right = false;
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch drag = Input.GetTouch(i);
            int Tag = TouchIn(drag);
            if (Tag == 2)
                frenStatus_temp = true;
            else if (Tag == 3)
                gazStatus_temp = true;

            if (Tag == 8)
                left = true;
            else if (Tag == 9)
                right = true;
            

        }
        // Right wins if both are held. A held side eases toward ±360 and is clamped to that sign,
        // so switching sides snaps to 0 first: at 60 fps, holding right moves 0 to 360*0.025 = 9
        // on the first frame. With neither held, the value returns to 0 at rate 20.5.
        if (right)
        {
            LEFTRIGHT = Mathf.Lerp(LEFTRIGHT, 360.0f, Time.deltaTime * 1.5f);
            LEFTRIGHT = Mathf.Clamp(LEFTRIGHT, 0f, 360f);

        }
        else if (left)
        {
            LEFTRIGHT = Mathf.Lerp(LEFTRIGHT, -360.0f, Time.deltaTime * 1.5f);
            LEFTRIGHT = Mathf.Clamp(LEFTRIGHT, -360f, 0f);
          
        }
        else
        {
            LEFTRIGHT = Mathf.Lerp(LEFTRIGHT, 0.0f, Time.deltaTime * 20.5f);
        }
        gazStatus = gazStatus_temp;
        frenStatus = frenStatus_temp;
        if (gazStatus == true)
            gazSprite.GetComponent<UISprite>().spriteName = gazClick;
        else
            gazSprite.GetComponent<UISprite>().spriteName = gazNorm;

        if (frenStatus == true)
            frenSprite.GetComponent<UISprite>().spriteName = frenClick;
        else
            frenSprite.GetComponent<UISprite>().spriteName = frenNorm;

    }
    private void TouchTest()
    {
        // Any finger over the wheel steers it, not only the one stored in TouchID.
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch drag = Input.GetTouch(i);

            if (drag.phase == TouchPhase.Began)
            {
                if (TouchIn(drag) == 1)
                {
                    // The finger's angle on touch-down is the reference for its first move.
                    Vector3 dir = kamera.ScreenToWorldPoint(drag.position);
                    // Only the eulerAngles.z of this quaternion, built from the finger-to-wheel
                    // offset, is read, and only differences between readings move the wheel.
                    direksiyon.transform.rotation = new Quaternion(direksiyon.transform.position.x - dir.x, direksiyon.transform.position.y - dir.y, 0, 0);
                    firstAng = direksiyon.transform.rotation.eulerAngles.z;
                }
            }
            else if (drag.phase == TouchPhase.Moved)
            {
                if (TouchIn(drag) == 1)
                {
                    // While the finger is on the wheel, difAngle uses sensWheel and last frame's
                    // tAngle.
                    difAngle = tAngle / sensWheel;
                    TouchID = drag.fingerId;
                    touchOut = false;
                    Vector3 dir = kamera.ScreenToWorldPoint(drag.position);
                    direksiyon.transform.rotation = new Quaternion(direksiyon.transform.position.x - dir.x, direksiyon.transform.position.y - dir.y, 0, 0);
                    float  secAng = direksiyon.transform.rotation.eulerAngles.z;
                    // Scaled by sensitive, which Start sets to 0.6: a 10-degree change gives x =
                    // 6.
                    float x = (secAng - firstAng) * sensitive;
                    firstAng = secAng;
                    Quaternion quater = direksiyonTexture.transform.rotation;
                    // Steps of 50 or more, such as an angle wrapping from 359 to 1, are dropped,
                    // as are steps within ±0.01. firstAng is already updated, so the next sample
                    // starts from the new angle.
                    if (x < 50 && x > -50)
                    {
                        if (x < -0.01f)
                        {
                            yon = "<--";
                            // Past -350 the wheel pins at -360 instead of adding x; the positive
                            // branch mirrors this at 350 and 360.
                            if (tAngle + x < -350)
                            {
                                yon += " Durdur";
                                direksiyonTexture.transform.rotation = Quaternion.Euler(0, 0, -360);
                                tAngle = -360;
                            }
                            else
                            {
                                // The sprite turns by -x while tAngle adds x, so the sprite
                                // rotation and tAngle have opposite signs.
                                direksiyonTexture.transform.rotation = quater * Quaternion.Euler(0, 0, -x);
                                tAngle += x;
                            }
                        }
                        else if (x > 0.01f)
                        {
                            yon = "-->";
                            if (tAngle + x > 350)
                            {
                                yon += " Durdur";
                                direksiyonTexture.transform.rotation = Quaternion.Euler(0, 0, 360);
                                tAngle = 360;
                            }
                            else
                            {
                                direksiyonTexture.transform.rotation = quater * Quaternion.Euler(0, 0, -x);
                                tAngle += x;
                            }
                        }
                    }
                }
                else
                {
                    // A lone finger sliding off the wheel starts the return; with more fingers
                    // down, the drag state is kept.
                    if (Input.touchCount == 1)
                    {
                        TouchID = -1;
                        touchOut = true;
                    }
                }
            }
            else if (drag.phase == TouchPhase.Ended || drag.phase == TouchPhase.Canceled)
            {
                // Only the lifting of the finger that last moved the wheel starts the return.
                if (TouchID == drag.fingerId)
                {
                    touchOut = true;
                }
            }
        }
    }
    /// <summary>
    /// Returns 1 for the wheel, 2 brake, 3 gas, 8 left and 9 right, going by the nearest collider
    /// within 100 units; it returns 0 for no hit or any other tag.
    /// </summary>
    int TouchIn(Touch drag)
    {
        Ray ray = kamera.ScreenPointToRay(drag.position);
        RaycastHit hit;
        if (Physics.Raycast(ray.origin, ray.direction, out hit, 100))
        {
            if (hit.collider.gameObject.tag == "brake")
                return 2;
            else if (hit.collider.gameObject.tag == "gas")
                return 3;
            else if (hit.collider.gameObject.tag == "left")
                return 8;
            else if (hit.collider.gameObject.tag == "right")
                return 9;
            else if (hit.collider.gameObject.transform.tag == "steeringwheel")
                return 1;
        }
        return 0;
    }
    /// <summary>
    /// Each click flips gearStatus and shows vites_r for true or vites_d for false.
    /// </summary>
    public void OnClickVites()
    {
        if (gearStatus == false)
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

   
    /// <summary>
    /// LeftFit only clears L_R, and RightFit has an empty body.
    /// </summary>
    private void LeftFit()
    {
        L_R = false;
    }

    private void RightFit()
    {
    }
    private void rotateControls() {

        if (L_R)
        {
            LeftFit();
        }
        else
        {
            RightFit();
        }

    }

}
