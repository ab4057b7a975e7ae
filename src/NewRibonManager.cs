/*
 * Shows six ribbon objects only for early values of init_count. The first run stores init_count
 * plus 3 as a cutoff, and later runs show the ribbons only while init_count is below it.
 */
using UnityEngine;

public class NewRibonManager : MonoBehaviour {
	public GameObject r1;
	public GameObject r2;
	public GameObject r3;
	public GameObject r4;
	public GameObject r90;
	public GameObject rstart;
	// Use this for initialization
	void Start () {



		int my_init_count = PlayerPrefs.GetInt("init_count",1);
		if(!PlayerPrefs.HasKey("ribon_disable_init")){
			enableRibons();
			// For example, first seen at count 5 the cutoff is 8, so ribbons show for counts 5 to
			// 7.
			PlayerPrefs.SetInt("ribon_disable_init",my_init_count + 3);
		
		}else{
		
			int r = PlayerPrefs.GetInt("ribon_disable_init",my_init_count);
			if(my_init_count < r){
				enableRibons();
			}

		}


	}

	private void enableRibons(){
		r1.SetActive(true);
		r2.SetActive(true);
		r3.SetActive(true);
		r4.SetActive(true);
		r90.SetActive(true);
		rstart.SetActive(true);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
