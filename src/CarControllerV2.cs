/*
 * Empty component whose type CarSpawner fetches from the spawned car and passes to GameManager.
 */
using UnityEngine;

public class CarControllerV2 : MonoBehaviour {

	void Start () {
	
	}

	void Update(){}

	public void setRight(){}

	public void setLeft(){}

	public void WheelControllerStatus(bool d){}

	public void setTilt(){}
}
