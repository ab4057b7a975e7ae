/*
 * Turns this object about its Y axis, relative to its parent, from the device's sideways tilt once
 * enableRotation has been called, since rotateStatus starts false. Each physics step eases the
 * target angle and clamps it to plus or minus 90 degrees; debug instead applies the inspector
 * angles x, yy, z.
 */
using UnityEngine;

public class AccelCamRotate : MonoBehaviour
{

    bool rotateStatus = false;

    float myXaceel=0;
    float myYaceel = 0;

    public float x, yy, z;
    float smoothSpeed = 1.0f;
    public float y=1f;

    public bool debug;
    float old_y = 0;
    float apply;

    public void disableRotation() {

        Debug.Log("disableRotation:" + transform.name.ToString());

        rotateStatus = false;
    }

    public void resetFrontCam() { 
        transform.rotation = Quaternion.Euler(0, 0, 0);

    }

    public void enableRotation() {

        Debug.Log("enableRotation :" + transform.name.ToString());

        rotateStatus = true;
    }

    private void FixedUpdate()
    {
        if (!rotateStatus) {

            Debug.Log("!rotateStatus :" + transform.name.ToString());
            return;
        }
        else

            Debug.Log("rotateStatus :" + transform.name.ToString());

        Vector3 acc = Input.acceleration;

        // Scales tilt by 900, so acc.x of 0.05 gives a 45 degree target.
        y = (acc.x * 10)*90;



        old_y = Mathf.Lerp(old_y, y, Time.deltaTime * 0.30f);
        old_y = Mathf.Clamp(old_y, -90, 90);

        if (debug){

            transform.localRotation = Quaternion.Euler(x,yy,z);
    }else

       transform.localRotation = Quaternion.Euler(0, old_y, 0);

    }

   
}
