/*
 * Debug screen that compares the game's saved progress on the device with the copy kept in cloud
 * key-value storage. Start seeds PlayerPrefs on a first run through itsFirstTime, and then Fill
 * shows each theme's highest unlocked level and the "sright" count. Level unlock flags are stored
 * as "<theme>_<index>" keys, and getLastLevel turns each theme's flags into one number. The print
 * methods build a text report of one side and pass it to CloudManager.DebugPut. The other buttons
 * delete the cloud keys, start a sync, or wipe all local prefs, and both cloud-side methods also
 * walk predefined_pref_variables.
 */
using UnityEngine;
using System.Collections.Generic;

public class CloudManagerTest2 : MonoBehaviour {
	



	
	/// <summary>
	/// There is one label per theme (0 to 6 and 90) for its last unlocked level, plus srights for
	/// the local "sright" count. Fill sets all of them, and PrintAllPrefs sets them again.
	/// </summary>
	public UILabel t0,t1,t2,t3,t4,t5,t6,t90,srights;
	
	/// <summary>
	/// Maps each extra pref key to a type name ("int", "string" or "float"), which picks the cloud
	/// getter PrintAllCloud uses for it. CloudDelete removes every key listed here.
	/// </summary>
	private Dictionary<string, string> predefined_pref_variables;


	/// <summary>
	/// Loads the scene by name, so "anamenu" must be in the build settings for the load to succeed.
	/// </summary>
	public void openanamenu()
	{	
	Application.LoadLevel("anamenu");
	}
	void Start () {
		
		// Seeding runs before Fill so a fresh install shows its seeded values: "sright" reads 5
		// instead of the default 0, and themes 0 and 90 show their opened first level.
		itsFirstTime();
		Fill();	


	}
	
	/// <summary>
	/// Reads only local PlayerPrefs and nothing from the cloud, so calling it again after a pref
	/// changes is enough to refresh the labels.
	/// </summary>
	public void Fill()
	{
		
		
				t0.text = getLastLevel(0).ToString();
				t1.text = getLastLevel(1).ToString();
				t2.text = getLastLevel(2).ToString();	
				t3.text = getLastLevel(3).ToString();	
				t4.text = getLastLevel(4).ToString();	
				t5.text = getLastLevel(5).ToString();	
				t6.text = getLastLevel(6).ToString();	
				t90.text = getLastLevel(90).ToString();	
		
				srights.text = PlayerPrefs.GetInt("sright",0).ToString();
	
	}
	
	/// <summary>
	/// Convert.ToInt32 throws OverflowException for a long outside the int range, for example
	/// 3000000000, and that would stop PrintAllCloud at the key being read.
	/// </summary>
	int DoubleToInt(long d)
	{
      return System.Convert.ToInt32(d);
    }
	
	
	
	
	/// <summary>
	/// Static, so other scripts can call it without an instance. The full seed runs while "set"
	/// reads 0, and a missing key counts as 0. The second block runs when "90_0" is missing. A full
	/// seed always writes "90_0" before that check, so the second block only touches prefs that
	/// were saved without that key.
	/// </summary>
	public static void itsFirstTime(){
		
		
		if (PlayerPrefs.GetInt("set",0)==0)
		{
		//ilk defa yuklendiyse		
		PlayerPrefs.SetInt("fail_tutorial",0);
		PlayerPrefs.SetInt("color",0);
		PlayerPrefs.SetInt("decal",0);
		PlayerPrefs.SetInt("decal",0);
		
		
		PlayerPrefs.SetInt("selected_car",0);
		PlayerPrefs.SetInt("sright",5);
		
		// The loops use the StaticLevelUnlockTerms counts, so the keys written here match the
		// range that getLastLevel scans later.
		for (int i = 0; i<StaticLevelUnlockTerms.total_count_level_0; i++)
		{
			PlayerPrefs.SetInt("0_"+i.ToString(),0);
		}
		for (int i = 0; i<StaticLevelUnlockTerms.total_count_level_1; i++)
		{
			PlayerPrefs.SetInt("1_"+i.ToString(),0);
		}
		for (int i = 0; i<StaticLevelUnlockTerms.total_count_level_2; i++)
		{
			PlayerPrefs.SetInt("2_"+i.ToString(),0);
		}
		for (int i = 0; i<StaticLevelUnlockTerms.total_count_level_3; i++)
		{
			PlayerPrefs.SetInt("3_"+i.ToString(),0);
		}
		for (int i = 0; i<StaticLevelUnlockTerms.total_count_level_4; i++)
		{
			PlayerPrefs.SetInt("4_"+i.ToString(),0);
		}
		for (int i = 0; i<StaticLevelUnlockTerms.total_count_level_5; i++)
		{
			PlayerPrefs.SetInt("5_"+i.ToString(),0);
		}
		for (int i = 0; i<StaticLevelUnlockTerms.total_count_level_6; i++)
		{
			PlayerPrefs.SetInt("6_"+i.ToString(),0);
		}
		for (int i = 0; i<StaticLevelUnlockTerms.total_count_level_90; i++)
		{
			PlayerPrefs.SetInt("90_"+i.ToString(),0);
		}
		
		
		// The first levels are opened after the zeroing loops. If this order were reversed, the
		// loops would set 0_0 and 90_0 back to 0 whenever those themes have any levels.
		SoundManager.SoundFirstSet();
		PlayerPrefs.SetInt("0_0",1);
		PlayerPrefs.SetInt("90_0",1);

		// Once "set" is 1, later calls skip this whole block until the prefs are cleared, for
		// example by ClearPrefs.
		PlayerPrefs.SetInt("set",1);
		PlayerPrefs.SetInt("fast_mode",0);
		PlayerPrefs.SetString("lang","en");
		}
		
		// vip guncelleme var mi
		
		if (!PlayerPrefs.HasKey("90_0"))
		{
		//variables set
		Debug.Log("update attempt");	
		// These loops use fixed bounds of 99, 51 and 50 keys, not the StaticLevelUnlockTerms
		// counts. They also zero any progress already saved in themes 1 and 2.
		for (var i=0; i<99; i++){
					PlayerPrefs.SetInt("1_"+i.ToString(),0);
		}
		
		for (var l=0; l<51; l++){
					PlayerPrefs.SetInt("2_"+l.ToString(),0);
		}
		
	// vip unlock var
			for (var g=0; g<50; g++){
			PlayerPrefs.SetInt("90_"+g.ToString(),0);
			}
			// As on a first run, the first VIP level is open.
			PlayerPrefs.SetInt("90_0",1);
			
			
		}
	
	
	Debug.Log("its first time");
	}
	
	
	
		/// <summary>
		/// Returns the index of the last level in an unbroken run of opened flags starting at index
		/// 0. For example, 0_0=1, 0_1=1, 0_2=0 gives 1, and the scan stops there even if 0_3 is 1.
		/// A closed or missing 0_0 also gives 0, the same as one opened level. Any theme other than
		/// 0 to 6 or 90 has a count of 0, so it returns 0.
		/// </summary>
		int getLastLevel(int theme)
	{
		
		
		
		
		
		int lvlcount = 0 ;
		if (theme==0){
			lvlcount = StaticLevelUnlockTerms.total_count_level_0;
		}
		if (theme==1){
			lvlcount = StaticLevelUnlockTerms.total_count_level_1;
		}
		if (theme==2){
			lvlcount = StaticLevelUnlockTerms.total_count_level_2;
		}
		if (theme==3){
			lvlcount = StaticLevelUnlockTerms.total_count_level_3;
		}
		if (theme==4){
			lvlcount = StaticLevelUnlockTerms.total_count_level_4;
		}
		if (theme==5){
			lvlcount = StaticLevelUnlockTerms.total_count_level_5;
		}
		if (theme==6){
			lvlcount = StaticLevelUnlockTerms.total_count_level_6;
		}
		if (theme==90){
			lvlcount = StaticLevelUnlockTerms.total_count_level_90;
		}
		
		
		
		int lastlevel = 0 ;
		for (int i = 0; i<lvlcount; i++)
        {
           if ( PlayerPrefs.GetInt(theme.ToString()+"_"+i.ToString(),0)==1)
              lastlevel=i;
           else
              break;
        }
		return lastlevel;
	}


		
	/// <summary>
	/// Each value is fetched twice: once for the log line and once for the report string. The fixed
	/// keys come first, then the dictionary entries in the dictionary's enumeration order.
	/// </summary>
	public void PrintAllCloud()
	{
		Debug.Log("PrintAllCloud:Do");
		string dtt ="";
		Debug.Log("from Cloud");
	    dtt+="from Cloud\n";
	    Debug.Log("theme_0 : "+ DoubleToInt(NPBinding.CloudServices.GetLong("theme_0")));
	    dtt+="theme_0 : "+ DoubleToInt(NPBinding.CloudServices.GetLong("theme_0"))+"\n";
	    Debug.Log("theme_1 : "+ DoubleToInt(NPBinding.CloudServices.GetLong("theme_1")));
	    dtt+="theme_1 : "+ DoubleToInt(NPBinding.CloudServices.GetLong("theme_1"))+"\n";
	    Debug.Log("theme_2 : "+ DoubleToInt(NPBinding.CloudServices.GetLong("theme_2")));
	    dtt+="theme_2 : "+ DoubleToInt(NPBinding.CloudServices.GetLong("theme_2"))+"\n";
	    Debug.Log("theme_3 : "+ DoubleToInt(NPBinding.CloudServices.GetLong("theme_3")));
	    dtt+="theme_3 : "+ DoubleToInt(NPBinding.CloudServices.GetLong("theme_3"))+"\n";
	    Debug.Log("theme_4 : "+ DoubleToInt(NPBinding.CloudServices.GetLong("theme_4")));
	    dtt+="theme_4 : "+ DoubleToInt(NPBinding.CloudServices.GetLong("theme_4"))+"\n";
	    Debug.Log("theme_5 : "+ DoubleToInt(NPBinding.CloudServices.GetLong("theme_5")));
	    dtt+="theme_5 : "+ DoubleToInt(NPBinding.CloudServices.GetLong("theme_5"))+"\n";
	    Debug.Log("theme_6 : "+ DoubleToInt(NPBinding.CloudServices.GetLong("theme_6")));
	    dtt+="theme_6 : "+ DoubleToInt(NPBinding.CloudServices.GetLong("theme_6"))+"\n";
	    Debug.Log("theme_90 : "+ DoubleToInt(NPBinding.CloudServices.GetLong("theme_90")));
	    dtt+="theme_90 : "+ DoubleToInt(NPBinding.CloudServices.GetLong("theme_90"))+"\n";
	    Debug.Log("sright : "+ DoubleToInt(NPBinding.CloudServices.GetLong("sright")));
	    dtt+="sright : "+ DoubleToInt(NPBinding.CloudServices.GetLong("sright"))+"\n";
	    Debug.Log("last_update : "+ NPBinding.CloudServices.GetString("last_update"));
	    dtt+="last_update : "+ NPBinding.CloudServices.GetString("last_update")+"\n";
	    
	    
	    // An entry typed "float" is read with GetDouble, so "Language" shows a number; "lang" is a
	    // string. An unknown type string is skipped silently.
	    foreach(KeyValuePair<string, string> entry in predefined_pref_variables)
		{
	    
	    	switch(entry.Value)
        {
            case "string":
            
            	dtt+=entry.Key+" : "+ NPBinding.CloudServices.GetString(entry.Key)+"\n";
				break;
            case "int":
            
            	dtt+=entry.Key+" : "+ System.Convert.ToInt32(NPBinding.CloudServices.GetLong(entry.Key)).ToString()+"\n";
				break;
            case "float":
            
            	dtt+=entry.Key+" : "+ System.Convert.ToSingle(NPBinding.CloudServices.GetDouble(entry.Key)).ToString()+"\n";
			break;
        }

			
		}
	    
	    
	    // The whole report is sent in one DebugPut call, after every key has been read.
	    CloudManager.DebugPut(dtt);
	    
	    
	    
	  
		Debug.Log("PrintAllCloud:Done");
	}
	/// <summary>
	/// Local counterpart of PrintAllCloud for the theme and "sright" values. Unlike it, this method
	/// also refreshes the labels, and it leaves out the dictionary keys.
	/// </summary>
	public void PrintAllPrefs()
	{
		
		Debug.Log ("PrintAllPrefs:Do");
		string dtt ="";
		Debug.Log("from Prefs");
	    dtt+="from prefs\n";
	    Debug.Log("theme_0 : "+getLastLevel(0).ToString());
	    dtt+="theme_0 : "+getLastLevel(0)+"\n";
	    
	     t0.text = getLastLevel(0).ToString();
	    
	    Debug.Log("theme_1 : "+getLastLevel(1).ToString());
	    dtt+="theme_1 : "+getLastLevel(1).ToString()+"\n";
	    
	    t1.text = getLastLevel(1).ToString();
	    
	    Debug.Log("theme_2 : "+getLastLevel(2).ToString());
	    dtt+="theme_2 : "+getLastLevel(2).ToString()+"\n";
	    
	     t2.text = getLastLevel(2).ToString();
	    
	    Debug.Log("theme_3 : "+getLastLevel(3).ToString());
	    dtt+="theme_3 : "+getLastLevel(3).ToString()+"\n";
	    
	     t3.text = getLastLevel(3).ToString();
	    
	    Debug.Log("theme_4 : "+getLastLevel(4).ToString());
	    dtt+="theme_4 : "+getLastLevel(4).ToString()+"\n";
	    
	    t4.text = getLastLevel(4).ToString();
	    
	    Debug.Log("theme_5 : "+getLastLevel(5).ToString());
	    dtt+="theme_5 : "+getLastLevel(5).ToString()+"\n";
	    
	     t5.text = getLastLevel(5).ToString();
	    
	    Debug.Log("theme_6 : "+getLastLevel(6).ToString());
	    dtt+="theme_6 : "+getLastLevel(6).ToString()+"\n";
	    
	     t6.text = getLastLevel(6).ToString();
	    
	    Debug.Log("theme_90 : "+getLastLevel(90).ToString());
	    dtt+="theme_90 : "+getLastLevel(90).ToString()+"\n";
	    
	     t90.text = getLastLevel(90).ToString();
	    
	    // GetInt without a default returns 0 when "sright" is missing, which matches Fill's
	    // explicit 0.
	    Debug.Log("sright : "+PlayerPrefs.GetInt("sright").ToString());
	    dtt+="sright : "+PlayerPrefs.GetInt("sright").ToString()+"\n";
	    
	    CloudManager.DebugPut(dtt);
	    
	    
		Debug.Log ("PrintAllPrefs:Done");
	}
	
	
	
	/// <summary>
	/// Also removes "others_sync_done", which the cloud report does not print. Local PlayerPrefs
	/// are left untouched.
	/// </summary>
	public void CloudDelete() {
		
		Debug.Log ("CloudDelete:Do");
		NPBinding.CloudServices.RemoveKey("theme_0");
		NPBinding.CloudServices.RemoveKey("theme_1");
		NPBinding.CloudServices.RemoveKey("theme_2");
		NPBinding.CloudServices.RemoveKey("theme_3");
		NPBinding.CloudServices.RemoveKey("theme_4");
		NPBinding.CloudServices.RemoveKey("theme_5");
		NPBinding.CloudServices.RemoveKey("theme_6");
		NPBinding.CloudServices.RemoveKey("theme_90");
		NPBinding.CloudServices.RemoveKey("sright");
		NPBinding.CloudServices.RemoveKey("last_update");
		NPBinding.CloudServices.RemoveKey("others_sync_done");
		
		
		foreach(KeyValuePair<string, string> entry in predefined_pref_variables)
		{
	    
	    	NPBinding.CloudServices.RemoveKey(entry.Key);
	    }
	    
		CloudManager.DebugPut("cloud_DeleteAllCloudVars");
		Debug.Log ("CloudDelete:Done");
	}
	
	/// <summary>
	/// The "Done" log only marks that Synchronise has returned.
	/// </summary>
	public void CloudSync()
	{
			Debug.Log ("CloudSync:Do");
			CloudManager.Instance.Synchronise();
			Debug.Log ("CloudSync:Done");
	}
	
	
	/// <summary>
	/// DeleteAll also removes "set", so the next itsFirstTime call runs the full seed again. The
	/// labels keep their old text until Fill or PrintAllPrefs runs.
	/// </summary>
	public void ClearPrefs()
	{
		Debug.Log ("ClearPrefs:Do");
		PlayerPrefs.DeleteAll();
		
		Debug.Log ("ClearPrefs:Done");
	}
	
	
	
	/// <summary>
	/// Dictionary.Add throws ArgumentException on a repeated key, so each key may appear only once
	/// in this list.
	/// </summary>
	public CloudManagerTest2(){
		
		predefined_pref_variables = new Dictionary<string, string>();
        predefined_pref_variables.Add("top_decal","int");
predefined_pref_variables.Add("use_color","int");
predefined_pref_variables.Add("use_decal","int");
predefined_pref_variables.Add("use_top_decal","int");
predefined_pref_variables.Add("color_6","int");
predefined_pref_variables.Add("preset_status_6","int");
predefined_pref_variables.Add("use_top_decal_6","int");
predefined_pref_variables.Add("use_decal_6","int");
predefined_pref_variables.Add("use_color_6","int");
predefined_pref_variables.Add("color_5","int");
predefined_pref_variables.Add("preset_status_5","int");
predefined_pref_variables.Add("use_top_decal_5","int");
predefined_pref_variables.Add("use_decal_5","int");
predefined_pref_variables.Add("use_color_5","int");
predefined_pref_variables.Add("color_4","int");
predefined_pref_variables.Add("preset_status_4","int");
predefined_pref_variables.Add("use_top_decal_4","int");
predefined_pref_variables.Add("use_decal_4","int");
predefined_pref_variables.Add("use_color_4","int");
predefined_pref_variables.Add("color_3","int");
predefined_pref_variables.Add("preset_status_3","int");
predefined_pref_variables.Add("use_top_decal_3","int");
predefined_pref_variables.Add("use_decal_3","int");
predefined_pref_variables.Add("use_color_3","int");
predefined_pref_variables.Add("color_2","int");
predefined_pref_variables.Add("preset_status_2","int");
predefined_pref_variables.Add("use_top_decal_2","int");
predefined_pref_variables.Add("use_decal_2","int");
predefined_pref_variables.Add("use_color_2","int");
predefined_pref_variables.Add("color_1","int");
predefined_pref_variables.Add("preset_status_1","int");
predefined_pref_variables.Add("use_top_decal_1","int");
predefined_pref_variables.Add("use_decal_1","int");
predefined_pref_variables.Add("use_color_1","int");
predefined_pref_variables.Add("init_count","int");
predefined_pref_variables.Add("lang","string");
predefined_pref_variables.Add("Language","float");
predefined_pref_variables.Add("fast_mode","int");
predefined_pref_variables.Add("set","int");
predefined_pref_variables.Add("sfx_vol","float");
predefined_pref_variables.Add("decal","int");
predefined_pref_variables.Add("color","int");
predefined_pref_variables.Add("fail_tutorial","int");
predefined_pref_variables.Add("music_vol","float");
predefined_pref_variables.Add("orbit_teleport","int");
predefined_pref_variables.Add("wheel_standard","int");
predefined_pref_variables.Add("orbitCamTutorial","int");
predefined_pref_variables.Add("PackageUpdaterLastChecked68207","string");
predefined_pref_variables.Add("game_max_level","int");
predefined_pref_variables.Add("selected_car","int");
predefined_pref_variables.Add("camera_index","int");
predefined_pref_variables.Add("unity.player_session_count","float");
predefined_pref_variables.Add("UnityGraphicsQuality","int");
predefined_pref_variables.Add("unity.player_sessionid","string");
predefined_pref_variables.Add("unity.cloud_userid","string");

	}
	}
