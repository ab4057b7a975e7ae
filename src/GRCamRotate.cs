/*
 * Spins this object 0.3 degrees per frame about its own up axis.
 */
using UnityEngine;

public class GRCamRotate : MonoBehaviour
{

    void Update()
    {

        transform.Rotate(Vector3.up * 0.3f);
    }
}
