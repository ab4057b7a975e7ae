/*
 * Holds public references to two interior camera objects and has no behaviour of its own.
 */
using UnityEngine;

public class IKDriverCarHelper : MonoBehaviour
{
    public GameObject InteriorCam;
    public GameObject InteriorBackCam;
}
