using UnityEngine;

public class CarReverseSensorNode : MonoBehaviour
{

    public bool node_status = false;
    public int value = 0;
    public CarReverseSensor master;

    public bool left;
    


	void OnTriggerEnter(Collider other) {
            
        // Only solid colliders light the slot; trigger colliders are ignored on entry.
        if (!other.isTrigger){ 
            master.setEnable(left, value);
        }

	}

    void OnTriggerExit(Collider other)
    {

        // Exit has no trigger check, so any collider that leaves clears the slot.
        master.setDisable(left, value);
        if (value == 0)
        {
            master.clearAll();
        }
    }



    
}
