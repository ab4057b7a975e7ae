/*
 * On the first Car-tagged collider entering while pc is not activated, this marks pc activated,
 * plays its tick, and starts its wait animation. One second later, through peh, it calls
 * pc.StartAnimation.
 */
using UnityEngine;

using GoEase;

public class Platform_5_Collider_Controller : MonoBehaviour
{
    public Platform_5_Controller pc;
    private void OnTriggerEnter(Collider other)
    {
        if (!pc.activated && other.transform.gameObject.tag == "Car")
        {
            pc.activated = true;
            pc.tick();
            pc.startWaitAnimation();
            Invoke("peh", 1);
        }
    }
    void peh()
    {
        pc.StartAnimation();
    }
}
