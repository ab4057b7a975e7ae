/*
 * Plays the menu clip whose index is stored under menu_sound. Awake applies it, and each setter
 * saves an index and restarts the attached AudioSource.
 */
using UnityEngine;
using System.Collections.Generic;

public class MenuSoundPatch : MonoBehaviour {

	public List<AudioClip> sesler;
	// Use this for initialization
	void Awake () {

		Apply ();
	}

	public void setSound_0(){
		PlayerPrefs.SetInt("menu_sound",0);
		Apply ();
	}
	
	public void setSound_1(){

		PlayerPrefs.SetInt("menu_sound",1);
		Apply ();
	}

	public void Apply(){
		// With no saved choice, the AudioSource keeps its own clip.
		if(PlayerPrefs.HasKey("menu_sound")){
			
			int i = PlayerPrefs.GetInt("menu_sound",0);
			
			Debug.Log("Apply " + i);
			transform.GetComponent<AudioSource>().Stop();
			transform.GetComponent<AudioSource>().clip = sesler[i];
			transform.GetComponent<AudioSource>().Play();
		}
	}
}
