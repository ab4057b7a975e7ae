/*
 * Holds game-wide settings and stores player choices in PlayerPrefs: control scheme, per-car
 * paint, decal and accessory state, skip-level rights, first-run setup, and a crash-rights counter
 * shown in a UI label. Several getters and setters build their key from a base name plus the
 * selected car index, with the bare name for car 0 and a suffixed name for other cars, so readers
 * and writers must follow the same rule. SetCrash must run before ResetCrash, UpdateCrash or
 * CrashAnimation, because those use the container and label it stores. String-to-byte, Deflate and
 * name-based object lookup helpers round it out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO.Compression;
using System.IO;
using System.Text;
using System.Linq;
using UnityEngine;
using NWH.VehiclePhysics;


/// <summary>
/// Every field is static, so values live for the whole app session and are shared across scenes;
/// anything not also written to PlayerPrefs returns to its initial value only on restart.
/// </summary>
public static class StaticManager {
    public static int car_control = 1;
    public static float controller_acc_angle_fix = 0f;
    public static bool ui_need_block = false;
    public static bool use_custom_bonus_theme_message = false;
    public static int custom_bonus_theme_message = 0;
    public static bool bonus_already_tip = false;
    public static string update_date = "";
    public static bool update_note = false;
    public static int menu_sound = -1;
    public static float gyroSens = 1.0f;
    public static bool tiltStatus = false;
    public static float steeringWheelMaximumSteerAngle = 45f;
    public static bool other_apps_popup_show_status = false;
    public static bool fastmode = true;
    public static bool doShiftSkidmarks = false;
    public static float shiftSkidAmount = 1f; // Specifies how many times the wheels can slip before exceeding slipAllowance and skidding.
    public static bool levelTesterMode = false;
    public static string leveltestname = "";
    public static float sfx_vol = 0.7f;
    public static string skip_level_promotion_button_text = "";
    public static string skip_level_promotion_text = "";
    public static int skip_level_promotion_value = 3;
    public static bool skip_level_promotion_bypass_prompt = false;
    public static bool skip_level_promotion_click = false;
    public static bool skip_level_promotion_watch = true;
    public static bool skip_level_promotion_track = true;
    public static string skip_level_type = "";
    public static int theme_2_unlock_limit = 4;
    public static int theme_3_unlock_limit = 20;
    public static bool promotion_animation_done = false;
    public static bool exit_close_button = false;
    public static bool first_ad_bypass = false;
    public static CarSoundManager car_sound_manager;
    public static int rate_us_play_count_limit = 10; // bu kac sefer game over olunca oynansın
    public static bool splash_animated = false;
    public static bool adnetwork_controller_checked = false;
    public static bool adnetwork_last_transaction_have_error = false;
    public static bool push_code_sent = false;
    public static bool other_apps_popup_show = true;
    public static bool exit_clicked_already = false;
    public static bool camera_tutorial_check = true;
    public static int camera_tutorial_check_limit = 3; // bu kadar game over(asnide) olundugunda tutoralilu bir kere gösterilsin
    public static int camera_tutorial_check_index = 0;
    public static bool game_restarted = false;
    public static int cameraIndex = 0;
    public static bool cameraChanged = false;

    public static class other_app_VO {
        public static int width;
        public static int height;
        public static string link = "";
        public static bool status = false;
        public static string icon_url = "";
    }

    public static void SoundSet() {
    }

    public static void UpdateSfxVol() {
        GameObject.FindObjectsOfType(typeof(AudioSource));
    }

    public static void car_fast_mode() {
    }

    public static void car_slow_mode() {
        fastmode = false;
    }

    public static void car_normal_mode() {
        fastmode = false;
    }

    public static void enableAntiAlising() {
    }

    public static void disableAntiAlising() {
    }

    /// <summary>
    /// Saves w under car_control only when it exactly matches one of the seven scheme names, since
    /// Equals is case-sensitive; any other string leaves the saved value as it was, and a null w
    /// throws at the log call.
    /// </summary>
    public static void setControl(string w) {
        Debug.Log("setcontrol:"+ w.ToString());

        if(w.Equals("left")) {
            PlayerPrefs.SetString("car_control", "left");
        }

        if(w.Equals("right")) {
            PlayerPrefs.SetString("car_control", "right");
        }

        if(w.Equals("tilt")) {
            PlayerPrefs.SetString("car_control", "tilt");
        }

        if(w.Equals("tiltright")) {
            PlayerPrefs.SetString("car_control", "tiltright");
        }

		if(w.Equals("twobuttonleft")) {
            PlayerPrefs.SetString("car_control", "twobuttonleft");
        }

		if(w.Equals("twobuttonright")) {
            PlayerPrefs.SetString("car_control", "twobuttonright");
        }

		if(w.Equals("gamepad")) {
            PlayerPrefs.SetString("car_control", "gamepad");
        }
    }

    /// <summary>
    /// Returns the saved scheme, or left when nothing has been saved yet.
    /// </summary>
    public static string getControl() {
        		return PlayerPrefs.GetString("car_control", "left");
    }

    /// <summary>
    /// car_object must carry a VehicleController; if it doesn't, GetComponent returns null and the
    /// next call throws.
    /// </summary>
    public static void StopCar(GameObject car_object) {
        VehicleController carObj=car_object.transform.GetComponent<NWH.VehiclePhysics.VehicleController>();
        carObj.CarStop();
    }

    public static void StartCar(GameObject car_object) {
        Debug.Log("StartCar");
        VehicleController carObj=car_object.transform.GetComponent<NWH.VehiclePhysics.VehicleController>();
        carObj.CarStart();
    }

    /// <summary>
    /// Adds kac to the rights stored under sright, then asks the cloud manager to sync them if an
    /// instance exists. For example, a stored 5 and kac 3 give 8.
    /// </summary>
    public static void increaseSkipLevelCount(int kac, bool inmainmenu) {
        int currentValue = PlayerPrefs.GetInt("sright", 0);
        currentValue += kac;
        PlayerPrefs.SetInt("sright", currentValue);

        if(CloudManager.Instance != null) {
            CloudManager.Instance.SyncSkipRights(false);
        }
    }

    /// <summary>
    /// Adds a fixed 3 rights without a cloud sync, then opens the skip-level screen. The catch
    /// handles UnityException only, so other exceptions from a missing object or component still
    /// propagate.
    /// </summary>
    public static void increaseSkipLevelCount() {
        int currentValue = PlayerPrefs.GetInt("sright", 0);
        currentValue += 3;
        PlayerPrefs.SetInt("sright", currentValue);

        try {
            GameObject.Find("MainMenuUI").GetComponent<MainMenuController>().ShowSkipLevelScreen();
        } catch(UnityException e) {
            Debug.Log("Exception:" + e.ToString());
        }
    }
    
    /// <summary>
    /// Set to true by itsFirstTime when the set flag is 0; nothing in this class sets it back to
    /// false.
    /// </summary>
    public static bool firstTime = false;

	/// <summary>
	/// Runs first-run setup while the set flag is 0 and writes the flag as 1 at the end of that
	/// block, so later launches skip it. Setup gives 5 skip rights, turns on accessories 0 and 4,
	/// zeroes colour and decal choices, and writes level keys named theme_index. The second block
	/// runs whenever 90_0 is absent, which covers saves that already have the set flag but lack the
	/// theme-90 keys.
	/// </summary>
	public static void itsFirstTime() {
    	if(PlayerPrefs.GetInt("set", 0) == 0)
    	firstTime = true;
    	
        if(PlayerPrefs.GetInt("set", 0) == 0) {
            firstTime = true;
            
            PlayerPrefs.SetInt("fail_tutorial", 0);
            
            PlayerPrefs.SetInt("color", 0);
            PlayerPrefs.SetInt("decal", 0);
            PlayerPrefs.SetInt("decal", 0);
            PlayerPrefs.SetInt("selected_car", 0);
            PlayerPrefs.SetInt("sright", 5);
            
            activeOtherObject(0);
            activeOtherObject(4);
            
            // Per-theme key counts: 120 for theme 0, 99 for theme 1, 49 for theme 2 and 50 for
            // theme 90.
            for(int m = 0; m < 120; m++) {
                PlayerPrefs.SetInt("0_" + m.ToString(), 0);
            }

            for(int m2 = 0; m2 < 99; m2++) {
                PlayerPrefs.SetInt("1_" + m2.ToString(), 0);
            }

            for(int m3 = 0; m3 < 49; m3++) {    
                PlayerPrefs.SetInt("2_" + m3.ToString(), 0);
            }

            for(int m = 0; m < 50; m++) {
                PlayerPrefs.SetInt("90_" + m.ToString(), 0);
            }

			SoundManager.SoundFirstSet();
			
            // Opens level 0 of themes 0 and 90. This has to come after the loops, because they
            // would write these keys back to 0.
            PlayerPrefs.SetInt("0_0", 1);
            PlayerPrefs.SetInt("90_0", 1);
            
            PlayerPrefs.SetInt("set", 1);
            PlayerPrefs.SetInt("fast_mode", 0);
            
            // Saves the detected code as lang and, for the seven listed codes, also applies it to
            // Localization.
            string ls = getLanguage();
            Debug.Log("detected lang : "+ ls.ToString());
            if(ls == "tr" || ls == "en" || ls == "de" || ls == "it" || ls == "fr" || ls == "ru" || ls == "es") {
                Localization.language = ls;
                PlayerPrefs.SetString("lang", ls);
            } else {
                PlayerPrefs.SetString("lang", "en");
            }
        }
        
        if(!PlayerPrefs.HasKey("90_0")) {
            Debug.Log("update attempt");
            
            for(int m = 0; m < 99; m++) {
                PlayerPrefs.SetInt("1_" + m.ToString(), 0);
            }
            
            for(int m = 0; m < 51; m++) {
                PlayerPrefs.SetInt("2_" + m.ToString(), 0);
            }
            
            for(int m = 0; m < 50; m++) {
                PlayerPrefs.SetInt("90_" + m.ToString(), 0);
            }
        }
    }
    
    /// <summary>
    /// Reads progress under key a, for example 0_5, and gives 0 when the key is absent.
    /// </summary>
    public static int getLevel(string a) {
        return PlayerPrefs.GetInt(a, 0);
    }

    /// <summary>
    /// Returns true when level is 3 or lower; for example level 3 gives true and level 4 gives
    /// false.
    /// </summary>
    public static bool levelStatus(int theme, int level) {
        if(level > 3) {
            return false;
        } else {
            return true;
        }
    }

    /// <summary>
    /// Palette of seven colours with indices 0 to 6. Entries built with three arguments get alpha 1
    /// from the Color constructor.
    /// </summary>
    public static List<Color> carColors = new List<Color> {
        new Color(1.0f, 0.9294f, 0.0f, 1f), // yellow
        new Color(0.5647058824f, 0.0f, 0f, 1f), // maroon
        new Color(0.2615700960f, 0.8676470816f, 0.4914612770f), // emerald
        new Color(1.0f, 1.0f, 1.0f, 1f), // white
        new Color(1.0f, 0.3103448153f, 0f), // orange
        new Color(0.1005399972f, 0.7720588446f, 0.0454152189f), // green
        new Color(0.5188772678f, 0.7776966691f, 0.9450980424f, 1f) // blue
    };

    public static int t1_levelCount = 122;
    public static int t2_levelCount = 100;

    /// <summary>
    /// Does nothing unless preset_status is nonzero. Cases 2, 4, 5 and unknown ids change nothing
    /// beyond a log line. setColor clears preset_status for car 0, yet the rest of the current case
    /// still runs. setOtherObj toggles, so the listed accessories flip rather than being set on.
    /// </summary>
    public static void ApplyPreset() {
        if (PlayerPrefs.GetInt("preset_status",0) == 0){
            return;
        }
        switch (PlayerPrefs.GetInt("preset_id",0)){
        case 0: 
            Debug.Log("1 selected");
            setColor(3);
            break;
        case 1:
            Debug.Log("2 selected");
            setColor(3);
            setDecal(5,selected_car);
            setOtherObj (2);
            setOtherObj (4);
            break;
        case 2: 
            break;
        case 3:
            Debug.Log("3 selected");
            setColor(4);
            setDecal(2,selected_car);
            setOtherObj (1);
            setOtherObj (1);
            break;
        case 4: 
            Debug.Log("4 selected");
            break;
        case 5:
            Debug.Log("5 selected");
            break;
        default:
            break;
        }
    }
    
    public static void ApplyCustomization(GameObject g) {
    }
    
    /// <summary>
    /// Switches to decal mode and turns off the plain colour and the top decal. The decal is saved
    /// under the key getDecal reads for that car; the mode keys carry no car suffix.
    /// </summary>
    public static void setDecal(int a, int selected_car) {
        PlayerPrefs.SetInt(selected_car == 0 ? "decal" : "decal_" + selected_car, a);
        PlayerPrefs.SetInt("use_color" ,0);
        PlayerPrefs.SetInt("use_decal" ,1);
        PlayerPrefs.SetInt("use_top_decal" ,0);
    }
    
    /// <summary>
    /// Writes unsuffixed keys whatever selected_car is, and turns the top decal on without changing
    /// use_color or use_decal.
    /// </summary>
    public static void setTopDecal(int a, int selected_car) {
        PlayerPrefs.SetInt("top_decal" ,a);
        PlayerPrefs.SetInt("use_top_decal" ,1);
    }
    
    /// <summary>
    /// Clears only other_1 to other_6 among the car-0 keys; other_0, which first-run setup turns
    /// on, lies outside this range.
    /// </summary>
    public static void deactiveAllOtherObject() {
        for(int i = 1; i <= 6; i++) {
            PlayerPrefs.SetInt("other_" + i, 0);
        }
    }
    
    public static void activeOtherObject(int i) {
        PlayerPrefs.SetInt("other_" + i, 1);
    }
    
    /// <summary>
    /// Reads the static selected_car rather than taking a parameter. For car 0 it writes the bare
    /// keys; for any other car it writes keys suffixed with that car number. Both paths switch to
    /// plain-colour mode, turn off decal and top decal, and clear the preset flag.
    /// </summary>
    public static void setColor(int a) {
        Debug.Log ("setcolor " + a);
        if (selected_car == 0) {
			PlayerPrefs.SetInt ("preset_status", 0);
            PlayerPrefs.SetInt ("use_color", 1);
            PlayerPrefs.SetInt ("use_decal", 0);
            PlayerPrefs.SetInt ("use_top_decal", 0);
            PlayerPrefs.SetInt ("color", a);
        } else {
			PlayerPrefs.SetInt ("use_color_"+selected_car.ToString(), 1);
            PlayerPrefs.SetInt ("use_decal_"+selected_car.ToString(), 0);
            PlayerPrefs.SetInt ("use_top_decal_"+selected_car.ToString(), 0);
			PlayerPrefs.SetInt ("preset_status_"+selected_car.ToString(), 0);

			PlayerPrefs.SetInt ("color_"+selected_car.ToString(), a);
			Debug.Log("color_"+selected_car.ToString());
        }
    }
    
    /// <summary>
    /// Toggles other_a, where a stored 1 becomes 0 and any other value becomes 1, and clears
    /// preset_status. It uses car-0 keys whatever selected_car is.
    /// </summary>
    public static void setOtherObj(int a) {
		PlayerPrefs.SetInt("preset_status",0);
        if(PlayerPrefs.GetInt("other_" + a, 0) == 1) {
            PlayerPrefs.SetInt("other_" + a , 0);
        } else {
            PlayerPrefs.SetInt("other_" + a , 1);
        }
    }
    
    /// <summary>
    /// Stores b directly. Cars other than 0 use car_N_other_a, the same key getOther reads.
    /// </summary>
    public static void setOtherObj(int a, int b) {
        if (selected_car == 0){
            PlayerPrefs.SetInt("other_" + a , b);
        } else{
            Debug.Log("debug: car_" + selected_car.ToString() + "_other_" + a);
            PlayerPrefs.SetInt("car_" + selected_car.ToString() + "_other_" + a , b);
        }
        
    }
    
    /// <summary>
    /// For cars other than 0, the static car_down_color_selected chooses between the color_down_
    /// and color_ keys; car 0 has a single colour key. An absent key gives 0.
    /// </summary>
    public static int getColor(int selected_car) {
        if (selected_car == 0){
            return PlayerPrefs.GetInt("color", 0);
        } else {
			int clr = 0;
			if(car_down_color_selected) {
				clr = PlayerPrefs.GetInt("color_down_" + selected_car.ToString(), 0);
			} else {
				clr = PlayerPrefs.GetInt("color_" + selected_car.ToString(), 0);
			}
            return clr;
        }
    }
	
	/// <summary>
	/// Works like getColor, except the caller chooses the down colour through down instead of the
	/// static flag.
	/// </summary>
	public static int getColorSpecial(int selected_car, bool down) {
		if (selected_car == 0){
			return PlayerPrefs.GetInt("color", 0);
		} else {
			int clr = 0;
			if(down) {
				clr = PlayerPrefs.GetInt("color_down_" + selected_car.ToString(), 0);
			} else {
				clr = PlayerPrefs.GetInt("color_" + selected_car.ToString(), 0);
			}
			return clr;
		}
	}
    
    public static int getDecal(int selected_car) {
        if (selected_car == 0){
            return PlayerPrefs.GetInt("decal", 0);
        } else {
            return PlayerPrefs.GetInt("decal_" + selected_car.ToString(), 0);
        }
    }
	
	/// <summary>
	/// Follows the same bare or suffixed key rule as the other getters, based on the static
	/// selected_car.
	/// </summary>
	public static int getPreset() {
        if (selected_car == 0){
            return PlayerPrefs.GetInt("preset", 0);
        } else {
            return PlayerPrefs.GetInt("preset_" + selected_car.ToString(), 0);
        }
    }
	
	public static int setPreset() {
	return PlayerPrefs.GetInt("preset", 0);
}
    
    public static int getOther(int a, int car) {
        if (car == 0){
            return PlayerPrefs.GetInt("other_" + a, 0);
        } else {
            return PlayerPrefs.GetInt("car_" + car.ToString() + "_other_" + a, 0);
        }
    }
    
    /// <summary>
    /// Returns six 0/1 flags for accessories 1 to 6 in order, read from car-0 keys, and any stored
    /// value other than 1 reads as 0. For example, only other_2 set gives [0,1,0,0,0,0].
    /// </summary>
    public static List<int> getOthers() {
        List<int> tmp = new List<int>();
        tmp.Clear();
        for(int i = 1; i <= 6; i++) {
            if(PlayerPrefs.GetInt("other_" + i, 0) == 1) {
                tmp.Add(1);
            } else {
                tmp.Add(0);
            }
        }
        
        return tmp;
    }
    
    
    
    /// <summary>
    /// Copies the raw UTF-16 code units in memory order with no text encoding, two bytes per char,
    /// so "ab" becomes 4 bytes.
    /// </summary>
    public static byte[] StringToBytes(string str) {
        byte[] bytes = new byte[str.Length * sizeof(char)];
        System.Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
        return bytes;
    }

    /// <summary>
    /// Reverses StringToBytes. An odd-length array throws, because the byte count is larger than
    /// the char buffer can hold.
    /// </summary>
    public static string ByteToString(byte[] bytes) {
        char[] chars = new char[bytes.Length / sizeof(char)];
        System.Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);
        return new string(chars);
    }

    /// <summary>
    /// Encodes the text as UTF-8 and compresses it in raw Deflate format. The writer and deflate
    /// stream must be disposed before ToArray so the last compressed block is flushed; ToArray
    /// still works on the closed MemoryStream.
    /// </summary>
    public static byte[] ZipStr(String str) {
        using(MemoryStream output = new MemoryStream()) {
            using(DeflateStream gzip = new DeflateStream(output, CompressionMode.Compress)) {
                using(StreamWriter writer = new StreamWriter(gzip, System.Text.Encoding.UTF8)) {
                    writer.Write(str);
                }
            }

            return output.ToArray();
        }
    }

    /// <summary>
    /// Reverses ZipStr. Input that isn't Deflate data makes the read throw.
    /// </summary>
    public static String UnZipStr(byte[] input) {
        using(MemoryStream inputStream = new MemoryStream(input)) {
            using(DeflateStream gzip = new DeflateStream(
                inputStream, CompressionMode.Decompress)) {
                using(StreamReader reader = new StreamReader(gzip, System.Text.Encoding.UTF8)) {
                    return reader.ReadToEnd();
                }
            }
        }
    }
    
    public static void ReportPromotion(String type) {
    }

    private static IEnumerator WaitForRequest(WWW www){
        yield return www;
        if(www.error == null) {}
    }
    
    public static int otherObjCount = 6;

    /// <summary>
    /// Resources.FindObjectsOfTypeAll also returns inactive objects and loaded assets such as
    /// prefabs, so matches are not limited to live scene objects. The name comparison is exact and
    /// case-sensitive.
    /// </summary>
    public static List<UnityEngine.Object> FindObjects(string name, System.Type type){
        List<UnityEngine.Object> result = new List<UnityEngine.Object>();
        UnityEngine.Object[] objs = Resources.FindObjectsOfTypeAll(type);
     
        foreach (UnityEngine.Object o in objs){
            if (o.name == name){
                result.Add(o);
            }
        }
        return result;
    }
    
    /// <summary>
    /// Maps the device language to one of seven codes; Portuguese maps to es, and any unlisted
    /// language maps to en.
    /// </summary>
    public static string getLanguage() {
        switch(Application.systemLanguage) {
            case SystemLanguage.English:
                return "en";
            case SystemLanguage.German:
                return "de";
            case SystemLanguage.Russian:
                return "ru";
            case SystemLanguage.French:
                return "fr";
            case SystemLanguage.Italian:
                return "it";
            case SystemLanguage.Turkish:
                return "tr";
            case SystemLanguage.Spanish:
                return "es";
            case SystemLanguage.Portuguese:
                return "es";
            default:
                return "en";
        }
    }
    
    /// <summary>
    /// Read by getColor to choose the down-colour key for cars other than 0.
    /// </summary>
    public static bool car_down_color_selected = false;
    /// <summary>
    /// Index of the car being customised: 0 selects the bare keys and any other value selects the
    /// suffixed ones.
    /// </summary>
    public static int selected_car = 0;
    
    /// <summary>
    /// Remaining crash allowances shown in crash_text. ResetCrash sets it to 3 in theme 0 or when
    /// the crash_3 flag is 1.
    /// </summary>
    public static int crash_right = 0;
    public static GameObject crash_container;
    public static UILabel crash_text;
    public static bool crash_option = false;
    
    /// <summary>
    /// Stores the UI references that every other crash method uses, then resets the counter.
    /// </summary>
    public static void SetCrash(GameObject g, UILabel l) {
        crash_container = g;
        crash_text = l;
        ResetCrash();
    }
    
    /// <summary>
    /// Theme 0 shows the counter at 3. Other themes hide it unless crash_3 is 1, because that later
    /// check shows it again at 3. If neither condition holds, crash_right keeps its previous value.
    /// </summary>
    public static void ResetCrash() {
        int crash_3 = PlayerPrefs.GetInt("crash_3", 0);
        int theme = PlayerPrefs.GetInt("load_theme", 0);
        if(theme == 0) {
            crash_right = 3;
        }
        
        if(theme == 0) {
            crash_container.SetActive(true);
            crash_option = true;
            crash_text.text = crash_right.ToString();
        } else {
            crash_option = false;
            crash_container.SetActive(false);
        }
        
        if(crash_3 == 1) {
            Debug.Log("Crash purchased");
            crash_right = 3;
            crash_container.SetActive(true);
            crash_option = true;
            crash_text.text = crash_right.ToString();
        }
        Debug.Log("crash set:" + crash_right.ToString());
    }
    
    /// <summary>
    /// Refreshes the label only while crash_right is 0 or more; a negative value leaves the last
    /// text on screen.
    /// </summary>
    public static void UpdateCrash() {
        Debug.Log("UpdateCrash");
        if(crash_right > -1) 
            crash_text.text = crash_right.ToString();
    }
    
    /// <summary>
    /// Needs a CrashAlert component on the container passed to SetCrash.
    /// </summary>
    public static void CrashAnimation() {
        crash_container.transform.GetComponent<CrashAlert>().DoAnimation();
    }
}
