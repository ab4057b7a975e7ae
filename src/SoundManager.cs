/*
 * Keeps music and effects volumes in PlayerPrefs under music_vol and sfx_vol and pushes them onto
 * AudioSources matched by GameObject name. Sliders give a 0 to 1 fraction, which is scaled to
 * twice the default, and the per-sound getters scale the effects level.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {


	public static float vol_music_constant = 0.09f;
	public static float vol_sfx_constant = 0.09f;

	/// <summary>
	/// 0.09 * 2 = 0.18, so a full slider stores 0.18 and the default sits at the slider midpoint.
	/// </summary>
	public static float max_vol_music = vol_music_constant * 2;
	public static float max_sfx_music = vol_sfx_constant * 2;
	/// <summary>
	/// Unlike vol_music, which reads and writes PlayerPrefs on every access, this is a plain field
	/// that is 0 until Start or setSfxVolume sets it.
	/// </summary>
	public static float vol_sfx;
	public static float vol_music {
	
		set { PlayerPrefs.SetFloat("music_vol",value); }
		get { return PlayerPrefs.GetFloat("music_vol",vol_music_constant); }
	}
	
	
	// Use this for initialization
	void Start () {

		Debug.Log("SoundManager init");
		// Reading and then setting through the property writes back the stored value, or saves
		// 0.09 when none exists.
		vol_music = PlayerPrefs.GetFloat("music_vol",vol_music_constant);
		vol_sfx = PlayerPrefs.GetFloat("sfx_vol",vol_sfx_constant);


	}
	
	public static float getSkidSfx(){

		return getSfxVolume() * 4f;
	}

	public static float getGearSfx(){
		
		return getSfxVolume() / 2;
	}

	
	public static float getBrakeSfx(){
		
		return getSfxVolume() * 4f;
	}

	public static float getEngineSfx(){
		return ( getSfxVolume()  * 4f );
	}
	
	
	
	public static float getSfxVolume(){
		
		return vol_sfx;
	}

	
	public static float getMusicVolume(){
		
		// Music plays at half the stored level, so the 0.09 default gives 0.045.
		return (vol_music / 2);
	}


	
	public static void SoundSet(Transform t){
		
		// Adding to an empty string turns a null level name into an empty string, so StartsWith
		// cannot throw. The name prefix picks which controller owns the sliders.
		if (("" + Application.loadedLevelName).StartsWith ("ana")) {
			
			// This reverses the setter scaling, so 0.09 / 0.18 shows the default as 0.5.
			t.transform.GetComponent<MainMenuController>().settings_sfx_vol_slider.value = vol_sfx / max_sfx_music;
			t.transform.GetComponent<MainMenuController>().settings_sound_vol_slider.value = vol_music / max_vol_music;
		}
		
		
		if (("" + Application.loadedLevelName).StartsWith ("level")) {
			t.transform.GetComponent<GameUIManager>().settings_sfx_vol_slider.value = vol_sfx / max_sfx_music;
			t.transform.GetComponent<GameUIManager>().settings_sound_vol_slider.value = vol_music / max_vol_music;
		}
		
		SoundApply();
	}
	
	
	public static void SoundFirstSet(){
		PlayerPrefs.SetFloat("music_vol",vol_music_constant);
		PlayerPrefs.SetFloat("sfx_vol",vol_sfx_constant);
	}
	
	public static void setMusicVolume(float a){
		
		// For example, a slider at 0.5 stores 0.5 * 0.18 = 0.09.
		float z = a * max_vol_music;	
		PlayerPrefs.SetFloat("music_vol",z);
		vol_music = z;
		
		SoundApply();
	}
	
	
	public static void setSfxVolume(float a){
		float z = a * max_sfx_music;
		PlayerPrefs.SetFloat("sfx_vol",z);
		
		vol_sfx = z;
		
		SoundApply();
	}
	
	
	public static float getEngineStartSfx(){
		return ( getSfxVolume() / 2f );
	}

	public static float getCrashSfx(){

		return (getSfxVolume() / 3f);
	}

	public static float getFailSfx(){
		return (getSfxVolume() / 3f);
	}

	public static float getSuccessSfx(){
		return (getSfxVolume() / 3f);
	}

	public static void SoundApply(){

		// Sources are matched by exact GameObject name, so a renamed object keeps its old volume.
		foreach(AudioSource asrc in UnityEngine.Object.FindObjectsOfType(typeof(AudioSource)) as AudioSource[]) {
			if(asrc.transform.gameObject.name.Equals("other_sounds")){
				asrc.enabled = false;
				asrc.volume = getFailSfx();
				asrc.enabled = true;
			}else
			if(asrc.transform.gameObject.name.Equals("EngineStartSound") ||
			   asrc.transform.gameObject.name.Equals("CrashSound") ||
			   asrc.transform.gameObject.name.Equals("gear_sound") ||
			   asrc.transform.gameObject.name.Equals("brake_sound") ||
			   asrc.transform.gameObject.name.Equals("Main Camera6a") ||
			   asrc.transform.gameObject.name.Equals("Main Camera") ){

				if(asrc.transform.gameObject.name.Equals("SkidSound")){
					asrc.mute = true;

				}
				
				
				asrc.volume = getSfxVolume();

				if(asrc.transform.gameObject.name.Equals("SkidSound")){
					asrc.mute = false;
					
				}		

			}
			
			// This check is separate from the chain above, and matching sources get half the
			// stored music level.
			if(asrc.transform.gameObject.name.Equals("MainMenuUI") ||
			   asrc.transform.gameObject.name.Equals("GameCamera")
			   ){

				

				asrc.volume = getMusicVolume();
			}

			
		}
	}
}
