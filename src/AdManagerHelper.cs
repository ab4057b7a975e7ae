/*
 * When StaticManager.adnetwork_controller_checked is false, Awake spawns a copy of the assigned
 * admanager prefab and names it "AdManager".
 */
using UnityEngine;

public class AdManagerHelper : MonoBehaviour {

    
    public GameObject admanager;
    
    void Awake(){
        if(!StaticManager.adnetwork_controller_checked){
            GameObject go=(GameObject)Instantiate(admanager, Vector3.one,Quaternion.identity);
            go.name="AdManager";
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
