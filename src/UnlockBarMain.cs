/*
 * Hides the lock overlay when PlayerPrefs key car_0 is 1. OnEnable checks this at once, and 0.1 s
 * after Start, unless is_90, the key may first be unlocked from the previous car's progress.
 */
using UnityEngine;

public class UnlockBarMain : MonoBehaviour {

	public int car;

	public GameObject lockObject;
	public bool is_90;
	// Use this for initialization
	void Start () {
	
		Invoke("_Start",0.1f);
	}
	
	void OnEnable(){
	
		Test ();
	}
	private void Test(){


		if (PlayerPrefs.GetInt (car + "_0",0) == 1) {
			
			lockObject.SetActive (false);
		}else {
			
			lockObject.SetActive (true);

		}

	}
	void _Start () {
		
		if(is_90){
			return;
		}
		if(PlayerPrefs.GetInt (car + "_0",0) == 0){
			
			int a = StaticLevelUnlockTerms.getUnlockLimitTheme(car);
			
			// For example, car 3 with a limit of 5 checks key 2_4.
			a--;
			
			if(PlayerPrefs.GetInt( (car-1) + "_"+a, 0)  == 1){
				
				PlayerPrefs.SetInt(car + "_0",1);
			}
			
			
			
		}
		Test ();

		
	}
	// Update is called once per frame
	void Update () {
	
	}
}
