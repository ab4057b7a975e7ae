/*
 * Turns a UI steering-wheel sprite by dragging and lets it spring back when released. While the
 * mouse button is held, each physics step adds the pointer's change in angle around the wheel
 * centre to steeringAngle. The result is clamped to ±maxAngle and shown as a z rotation. After
 * release, steeringAngle moves toward zero by wheelFreeSpeed each step.
 */
using UnityEngine;

public class Steer : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        steeringWheelSprite = this.gameObject.GetComponent<UISprite>();
        steeringWheelButton = this.gameObject;
    }

    public float steeringAngle;
    private float steeringAngleNew;
    private float steeringAngleTemp;
    private float steeringAngleOffset;
    public float steeringAngleBoost;
    public UISprite steeringWheelSprite;
    public GameObject steeringWheelButton;
    private bool steeringStatus = false;
    public float centerDeadZoneRadius = 1.0f;
    public float wheelFreeSpeed = 10.0f;
    public float maxAngle = 500.0f;

    private float v_distance;
    private string debug_collided;
    public GameObject debug_sphere;

    void FixedUpdate()
    {
        // The button's held state, not its one-frame press and release, so a step that falls
        // between rendered frames misses neither.
        if (Input.GetMouseButton(0) && !steeringStatus)
        {
            steeringStatus = true;
            // Records the starting angle so the first held step adds no jump. Vector2.Angle is
            // unsigned, 0 to 180 degrees from straight up.
            steeringAngleTemp = Vector2.Angle(Vector2.up, UICamera.mainCamera.ScreenToWorldPoint(Input.mousePosition) - steeringWheelSprite.transform.position);

        }
        if (!Input.GetMouseButton(0))
        {
            steeringStatus = false;
        }

        if (steeringStatus)
        {
            // A cast with zero direction only tests which collider lies under the pointer; with
            // none, the angle stays as it was.
            RaycastHit2D ray = Physics2D.Raycast(UICamera.mainCamera.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

            debug_sphere.transform.position = UICamera.mainCamera.ScreenToWorldPoint(Input.mousePosition);
            if (ray.collider != null)
            {

                debug_collided = ray.collider.transform.name;
                steeringAngleNew = Vector2.Angle(Vector2.up, UICamera.mainCamera.ScreenToWorldPoint(Input.mousePosition) - steeringWheelSprite.transform.position);
                v_distance = Vector2.Distance(UICamera.mainCamera.ScreenToWorldPoint(Input.mousePosition), steeringWheelSprite.transform.position);
				if (Vector2.Distance(UICamera.mainCamera.ScreenToWorldPoint(Input.mousePosition), steeringWheelSprite.transform.position)> centerDeadZoneRadius )
                {

                    // The unsigned angle grows clockwise on the right half and shrinks clockwise
                    // on the left, so subtracting on the left makes a clockwise drag always
                    // increase steeringAngle. With boost 2, going from 30 to 40 degrees on the
                    // right adds 20, and going from 90 to 45 on the left adds 90.
                    if (UICamera.mainCamera.ScreenToWorldPoint(Input.mousePosition).x > steeringWheelSprite.transform.position.x)
                    {
                        steeringAngle = steeringAngle + (steeringAngleNew - steeringAngleTemp) * steeringAngleBoost;

                    }
                    else
                    {
                        steeringAngle = steeringAngle - (steeringAngleNew - steeringAngleTemp) * steeringAngleBoost;
                    }
                }
                // Updated even inside the dead zone, so passing over the centre causes no jump on
                // the next step.
                steeringAngleTemp = steeringAngleNew;
                if (steeringAngle > maxAngle)
                {
                    steeringAngle = maxAngle;
                }
                else if (steeringAngle < -maxAngle)
                {
                    steeringAngle = -maxAngle;
                }
            }

            // A negative z turns the sprite clockwise, matching a positive steeringAngle.
            steeringWheelButton.transform.eulerAngles = new Vector3(0, 0, -steeringAngle);
        }
        else
        {
            if (!Mathf.Approximately(0.0f, steeringAngle))
            {
                float speed = wheelFreeSpeed;
                // With wheelFreeSpeed 10, an angle of 25 goes to 15, then 5, then snaps to 0. That
                // step returns before the rotation write, and the next step writes zero.
                if (Mathf.Abs(speed) > Mathf.Abs(steeringAngle))
                {
                    steeringAngle = 0.0f;
                    return;
                }
                else
                {
                    if (steeringAngle > 0.0f)
                    {
                        steeringAngle -= speed;
                    }
                    else
                    {
                        steeringAngle += speed;
                    }
                }
            }
            steeringWheelButton.transform.eulerAngles = new Vector3(0, 0, -steeringAngle);
        }
    }
}
