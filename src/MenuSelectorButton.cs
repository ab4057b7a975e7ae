/*
 * Radio-style selector for the menu sound stored in PlayerPrefs under menu_sound. The master
 * instance lights the stored choice on Start, and each setter clears all sprites, saves its index,
 * lights its own sprite and calls MenuSoundPatch.Apply.
 */
using UnityEngine;
using System.Collections.Generic;
public class MenuSelectorButton : MonoBehaviour {

	public MenuSoundPatch msp;
	public List<UISprite> all;
	public int id;
	public UISprite spr;
	public bool master = false;
	// Use this for initialization
	public void Start () {

		if (master) {
			int sel = PlayerPrefs.GetInt("menu_sound",0);

			int count = 0;
			foreach(UISprite a in all){
               // A list position is a sound index, as in MenuSoundPatch's clip list; for example,
               // a stored 1 lights the second sprite.
               if(sel == count){
				
				a.spriteName = "sel_active";
				}else{

					a.spriteName = "sel_passive";
				}
				count++;
			}
		}
	}
	
	public void setSound_0(){
		
		foreach(UISprite a in all){
			a.spriteName = "sel_passive";
		}
		
		PlayerPrefs.SetInt("menu_sound",0);
		spr.spriteName = "sel_active";
		msp.Apply ();
	}
	
	public void setSound_1(){
		foreach(UISprite a in all){
			a.spriteName = "sel_passive";
		}
		
		PlayerPrefs.SetInt("menu_sound",1);
		spr.spriteName = "sel_active";
		msp.Apply();
	}
}
