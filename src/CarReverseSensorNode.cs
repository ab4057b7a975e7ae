using UnityEngine;

public class CarReverseSensorNode : MonoBehaviour
{

    public bool node_status = false;
    public int value = 0;
    public CarReverseSensor master;

    public bool left;
    // The solid colliders now inside the zone.
    private int inside = 0;
    


	void OnTriggerEnter(Collider other) {
            
        // Only solid colliders light the slot; trigger colliders are ignored on entry.
        if (!other.isTrigger){ 
            inside++;
            master.setEnable(left, value);
        }

	}

    void OnTriggerExit(Collider other)
    {

        // Like entry, exit ignores trigger colliders; the slot clears when the last solid one
        // has left.
        if (other.isTrigger) return;
        inside--;
        if (inside > 0) return;
        master.setDisable(left, value);
        if (value == 0)
        {
            master.clearAll();
        }
    }



    
}
