/*
 * Holds seven on/off slots for each side of the reverse sensor. Callers set and clear them by
 * index, and each change is passed to the CarReverseSensorUIController singleton. Activate and
 * Deactivate show or hide the container, and Deactivate clears every slot first.
 */
using System.Collections.Generic;
using UnityEngine;

public class CarReverseSensor : MonoBehaviour
{

    /// <summary>
    /// Each Awake overwrites this, so the last instance to wake is the one other scripts reach.
    /// </summary>
    public static CarReverseSensor controllerInstance;

   
    private int valueLeft = 0;
    private int valueRight = 0;

    /// <summary>
    /// Indexes run from 0 to 6. The UI maps a higher index to a lower distance text and a warmer
    /// colour.
    /// </summary>
    private List<bool> leftSensors = new List<bool>() {false, false, false, false, false, false, false};
    private List<bool> rightSensors = new List<bool>() {false, false, false, false, false, false, false};

    public float left = 1f;
    public float right = 1f;

    public GameObject container;


    void Awake(){
        controllerInstance = this;
    }

    public void Activate(){
        container.SetActive(true);
    }

    public void Deactivate(){
        leftSensors[0] = false;
        leftSensors[1] = false;
        leftSensors[2] = false;
        leftSensors[3] = false;
        leftSensors[4] = false;
        leftSensors[5] = false;
        leftSensors[6] = false;

        rightSensors[0] = false;
        rightSensors[1] = false;
        rightSensors[2] = false;
        rightSensors[3] = false;
        rightSensors[4] = false;
        rightSensors[5] = false;
        rightSensors[6] = false;


        container.SetActive(false);
    }

    /// <summary>
    /// slot must be between 0 and 6, or the list index throws.
    /// </summary>
    public void setEnable(bool left, int slot){
        if(left){
            leftSensors[slot] = true;
        } else {
            rightSensors[slot] = true;
        }
        CarReverseSensorUIController.controllerInstance.UpdateUI(leftSensors, rightSensors);
    }

    /// <summary>
    /// This leaves the flags as they are. The clearing overload only resets a side to -1 when none
    /// of its flags are set.
    /// </summary>
    public void clearAll(){
        CarReverseSensorUIController.controllerInstance.UpdateUI(true, leftSensors, rightSensors);
    }

    public void setDisable(bool left, int slot){
        if(left){
            leftSensors[slot] = false;
        } else {
            rightSensors[slot] = false;
        }
        CarReverseSensorUIController.controllerInstance.UpdateUI(leftSensors, rightSensors);
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
   
}
