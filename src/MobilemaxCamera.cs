/*
 * Touch orbit camera: one finger rotates around target, a two-finger pinch zooms, and the right
 * mouse button pans by shifting targetOffset. Init seeds angles and distances from the current
 * transform and creates a placeholder target ahead of the camera if none is set. LateUpdate then
 * eases rotation and distance toward their desired values and places the camera currentDistance
 * behind the target.
 */
using UnityEngine;

public class MobilemaxCamera : MonoBehaviour
{
    public float distance = 5.0f;
    public float maxDistance = 20f;
    public float minDistance = 0.6f;
    public float xSpeed = 5.0f;
    public float ySpeed = 5.0f;
    public int yMinLimit = -80;
    public int yMaxLimit = 80;
    public float zoomRate = 10.0f;
    public float panSpeed = 0.3f;
    public float zoomDampening = 5.0f;
    public Transform target;
    public Vector3 targetOffset;

    /// <summary>
    /// Orbit angles in degrees: xDeg is yaw and yDeg is pitch, which is clamped to
    /// yMinLimit..yMaxLimit.
    /// </summary>
    private float xDeg = 0.0f;
    private float yDeg = 0.0f;
    private float currentDistance;
    private float desiredDistance;
    private Quaternion currentRotation;
    private Quaternion desiredRotation;
    private Quaternion rotation;
    private Vector3 position;
    private Vector3 FirstPosition;
    private Vector3 SecondPosition;
    private Vector3 delta;
    private Vector3 lastOffset;
    private Vector3 lastOffsettemp;
    private SphereCollider collider;
    private bool yaklas = false;
    /// <summary>
    /// Init runs on both Start and OnEnable, so re-enabling the component re-seeds distance and
    /// angles from the current transform.
    /// </summary>
    void Start() { Init(); }
    void OnEnable() { Init(); }

    public void Init()
    {

        if (!target)
        {
            GameObject go = new GameObject("Cam Target");
            go.transform.position = transform.position + (transform.forward * distance);
            target = go.transform;
        }
        // distance is replaced by the real gap to the target, so the inspector value only places a
        // created target.
        distance = Vector3.Distance(transform.position, target.position);
        currentDistance = distance;
        desiredDistance = distance;
        position = transform.position;
        rotation = transform.rotation;
        currentRotation = transform.rotation;
        desiredRotation = transform.rotation;

        // Vector3.Angle is unsigned (0..180), so cameras yawed the same amount left or right get
        // the same xDeg.
        xDeg = Vector3.Angle(Vector3.right, transform.right);
        yDeg = Vector3.Angle(Vector3.up, transform.up);
    }


    void OnCollisionEnter(Collision collision)
    {
    }
    void OnCollisionExit(Collision collision)
    {
    }

    /*
     * Camera logic on LateUpdate to only update after all character movement logic has been handled.
     */
    void LateUpdate()
    {
        //double touch zoom
        if (Input.touchCount == 2)
        {

            // Store both touches.
            Touch touchZero = Input.GetTouch(0);
            Touch touchOne = Input.GetTouch(1);

            // Find the position in the previous frame of each touch.
            Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
            Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

            // Find the magnitude of the vector (the distance) between the touches in each frame.
            float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
            float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

            // Find the difference in the distances between each frame.
            float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;

            // The step scales with the current distance, so zoom feels alike near and far. Fingers
            // moving apart make the difference negative and bring the camera closer: 20 px,
            // deltaTime 0.02, zoomRate 10, distance 5 gives 20*0.02*10*0.0025*5 = 0.05.
            desiredDistance += deltaMagnitudeDiff * Time.deltaTime * zoomRate * 0.0025f * Mathf.Abs(desiredDistance);
        }

        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                Vector2 tempv2 = Input.GetTouch(0).deltaPosition;

                // A 100 px horizontal drag with xSpeed 5 adds 100*5*0.002 = 1 degree of yaw;
                // dragging up lowers yDeg.
                xDeg += tempv2.x * (xSpeed * 0.002f);
                yDeg -= tempv2.y * (ySpeed * 0.002f);
                yDeg = ClampAngle(yDeg, yMinLimit, yMaxLimit);
            }
        }

        desiredRotation = Quaternion.Euler(yDeg, xDeg, 0);
        currentRotation = transform.rotation;

        // Lerps from the actual current rotation each frame, which gives exponential easing toward
        // desiredRotation.
        rotation = Quaternion.Lerp(currentRotation, desiredRotation, Time.deltaTime * zoomDampening);
        transform.rotation = rotation;
        if (Input.GetMouseButtonDown(1))
        {
            FirstPosition = Input.mousePosition;
            // The pan is measured from where the button went down, so lastOffset keeps the offset
            // that the drag adds to.
            lastOffset = targetOffset;
        }
        if (Input.GetMouseButton(1))
        {
            SecondPosition = Input.mousePosition;
            delta = SecondPosition - FirstPosition;

            targetOffset = lastOffset + (transform.right * delta.x * 0.003f) + (transform.up * delta.y * 0.003f);
        }

        desiredDistance = Mathf.Clamp(desiredDistance, minDistance, maxDistance);
        currentDistance = Mathf.Lerp(currentDistance, desiredDistance, Time.deltaTime * zoomDampening);

        // The offset is subtracted after placing the camera on its orbit. A rightward mouse drag
        // adds along transform.right, so it moves the camera left.
        position = target.position - (rotation * Vector3.forward * currentDistance);
        position -= targetOffset;
        transform.position = position;
    }


    /// <summary>
    /// Wraps by one 360 only beyond ±360, then clamps: with limits of ±80, 370 becomes 10 and stays
    /// 10.
    /// </summary>
    private static float ClampAngle(float angle, float min, float max)
    {
        if (angle < -360)
            angle += 360;
        if (angle > 360)
            angle -= 360;
        return Mathf.Clamp(angle, min, max);
    }
}
