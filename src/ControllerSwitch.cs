/*
 * On Awake, turns off the UserController and turns on the CarControllerSelector, so the selector
 * starts as the active one.
 */
using UnityEngine;
using NWH.VehiclePhysics;

public class ControllerSwitch : MonoBehaviour
{

     public UserController usercontroller;
     public CarControllerSelector cselector;

    void Awake()
    {
        usercontroller.enabled = false;
        cselector.enabled = true;
    }
}
