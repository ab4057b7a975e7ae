/*
 * When an object tagged "Car" enters this trigger while pc is not activated, sets pc.activated,
 * calls pc.tick, then starts pc's animation after pc.time_seqs_first_activation seconds.
 */
using UnityEngine;

public class Prop_kalkan_bariyer_Collider_Controller : MonoBehaviour
{
    public Prop_kalkan_bariyer pc;
    private void OnTriggerEnter(Collider other)
    {
        if ((!pc.activated) && (other.transform.gameObject.tag == "Car"))
        {
            pc.activated = true;
            pc.tick();
            // Invoke finds peh by its name string, so renaming peh stops the delayed start without
            // a compile error.
            Invoke("peh", pc.time_seqs_first_activation);
        }
    }
    private void peh() { pc.StartAnimation(); }
}
