using UnityEngine;

public class IKD_VehicleController : MonoBehaviour
{
    /// <summary>
    /// Keys left unassigned in the Inspector stay KeyCode.None.
    /// </summary>
    public KeyCode cameraSwitchKey; 
 
    public KeyCode nitroKey; 
 
    public KeyCode shiftUpKey; 
 
    public KeyCode shiftDownKey; 
    public KeyCode lookBackKey;
    public KeyCode cameraSwitchJoystick;

    // Input parameters
    public string steeringAxis = "Horizontal";
    /// <summary>
    /// Axis names must match axes defined in Unity's Input Manager.
    /// </summary>
    public string throttleAxis = "Vertical";

    // Vehicle settings
    public float topSpeed = 125f;
    public float topSpeedReverse = 45f;
    public float speed;
    public bool reversing;
    public bool nitroOn;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
         
    }
}
