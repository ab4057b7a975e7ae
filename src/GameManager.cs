/*
 * Drives one play session of a level scene. Start reads the theme and level index from
 * PlayerPrefs, finds the ad manager and GameUI, loads the level through LevelLoader when
 * b_load_level is set, restores the camera saved in StaticManager, and may request an AdMob
 * banner. LevelSuccess and LevelFail play a sound, hold the car through the NWH vehicle controller
 * and may show an interstitial. After ui_time seconds, an Invoke-by-name call shows the result
 * page. Camera cycling, label highlighting, a one-time camera tutorial curtain after a failure,
 * and achievement reporting through NPBinding game services share StaticManager fields that
 * outlive scene reloads.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;
using System.Collections.Generic;
using VoxelBusters.Utility;

public class GameManager : MonoBehaviour {

	public List<AudioSource> game_sounds = new List<AudioSource>();

	public GameObject crashTable;
	public UILabel crashText;

	/// <summary>
	/// Delay in seconds between the end of a level and the success or fail page.
	/// </summary>
	private float ui_time = .2f;
	public List<GameObject> windows = new List<GameObject>();
	public List<GameObject> allCameras = new List<GameObject>();

	public GameObject indoor_camera;
	public AudioClip sound_brake;
	public AudioClip sound_gear;

	public CarControllerV2 carController;

	public GameUIManager uiManager;

	/// <summary>
	/// When true, Start loads the level through LevelLoader. When false, Start only schedules
	/// yakala after 2 s.
	/// </summary>
	public bool b_load_level;

    /// <summary>
    /// When true, Start re-enables the wheel controller right after the level loads.
    /// </summary>
    public bool start_animation_animated = false;

    public SmoothFollowC scf;

	private int load_level;
	private int load_theme;
	private float _game_time;
	private float start_time;
	private float finish_time;

	/// <summary>
	/// Cleared by the success, fail and curtain-restart paths, and set back to true only by
	/// LoadLevel.
	/// </summary>
	public bool colider_control = true;

	public bool game_restarted;

	/// <summary>
	/// Cycle length for SwitchCamera. The index runs 0 to 3; incrementing to 4 fails the index+1
	/// &gt; 4 test and wraps to 0.
	/// </summary>
	private int maxCameraIndex = 4;
	private int cameraIndex;

	public UILabel	camera_1_label;
	public UILabel	camera_2_label;
	public UILabel	camera_4_label;
	public UILabel	camera_3_label;
	public UILabel	camera_5_label;
	public UILabel	camera_6_label;
	public UILabel	camera_7_label;
	public UILabel	camera_8_label;

	public GameObject InteriorCam;
	public GameObject InteriorBackCam;

	public Transform cameraTarget;

	/// <summary>
	/// True while the tutorial curtain is visible. In that state SwitchCamera restarts the level
	/// instead of selecting a camera.
	/// </summary>
	public bool status_displayShowCameraFocusCurtain = false;

	public void showWindows(){
	}

	public void hideWindows(){
	}

	public void ApplyCustomCameras(){
	}

	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Tester mode returns to the test loader. Otherwise it hides the banner and clears
	/// game_restarted so the next level counts as a fresh start, then loads the menu
	/// asynchronously.
	/// </summary>
	public void GotoMainMenu() {
		// back for level tested mode
		if(StaticManager.levelTesterMode){
			Application.LoadLevel("level_loader_test");
		}else{
			ads.hideSmartBanner();
			StaticManager.game_restarted = false;
			Application.LoadLevelAsync ("anamenu");
		}
	}

	public void LoadLevel(){
		uiManager.loader (false);
		colider_control = true;
	}

	public void LoadNextLevel(){
		print ("next level loaded");

		uiManager.loader (true);
	}

	public void LoadNextLevelNew(){
		print ("next level loaded");
		uiManager.loader (false);
	}

	/// <summary>
	/// Sets the follow target only when none is set, so an existing target is kept.
	/// </summary>
	void grab_cam(){
		if (scf.target == null) {
			scf.target = cameraTarget;
		}
	}

	public void AllLevelsCompleted(){
		uiManager.loader (false);
		uiManager.ShowSuccessPage();
	}

	/// <summary>
	/// Disables the wheels before reloading the current scene. StaticManager.game_restarted tells
	/// the reloaded scene this was a restart.
	/// </summary>
	public void RestartLevel(){
		Debug.Log( Application.loadedLevelName );
		if(carController){
			carController.WheelControllerStatus(false);
		}
		
		StaticManager.game_restarted = true;
		Application.LoadLevelAsync(Application.loadedLevelName);
	}

	public void SetCamera(){
		uiManager.cameraLabel.text = cameraIndex + "";
	}

	/// <summary>
	/// Both branches advance and wrap the index the same way, for example 3 becomes 4 and wraps to
	/// 0. With the curtain showing, the level restarts and only StaticManager keeps the new index
	/// for the reloaded scene, since selectCam is not called.
	/// </summary>
	public void SwitchCamera(){
		if ( status_displayShowCameraFocusCurtain == true ) {
			hideCameraFocusCurtain();
			cameraIndex++;
			if (cameraIndex + 1 > maxCameraIndex) {
				cameraIndex = 0;
			}
			StaticManager.cameraIndex = cameraIndex;
		} else {
			cameraIndex++;
			if (cameraIndex + 1 > maxCameraIndex) {
				cameraIndex = 0;
			}
			StaticManager.cameraIndex = cameraIndex;
			selectCam (cameraIndex);
		}
	}

	/// <summary>
	/// Runs only in scenes whose name starts with "level_loader". It resets all eight labels to
	/// plain white, then makes the label for c bold and green. Both 7 and 8 light camera_8_label,
	/// and any other c leaves every label plain.
	/// </summary>
	public void cameraSetColor(int c)
	{
		if (Application.loadedLevelName.StartsWith("level_loader"))
		{
			camera_1_label.fontStyle = FontStyle.Normal;
			camera_2_label.fontStyle = FontStyle.Normal;
			camera_3_label.fontStyle = FontStyle.Normal;
			camera_4_label.fontStyle = FontStyle.Normal;
			camera_5_label.fontStyle = FontStyle.Normal;
			camera_6_label.fontStyle = FontStyle.Normal;
			camera_7_label.fontStyle = FontStyle.Normal;
			camera_8_label.fontStyle = FontStyle.Normal;
			camera_1_label.color = Color.white;
			camera_2_label.color = Color.white;
			camera_3_label.color = Color.white;
			camera_4_label.color = Color.white;
			camera_5_label.color = Color.white;
			camera_6_label.color = Color.white;
			camera_7_label.color = Color.white;
			camera_8_label.color = Color.white;
			switch (c)
			{
				case 0:
					camera_1_label.fontStyle = FontStyle.Bold;
					camera_1_label.color = Color.green;
					break;
				case 1:
					camera_2_label.fontStyle = FontStyle.Bold;
					camera_2_label.color = Color.green;
					break;
				case 2:
					camera_3_label.fontStyle = FontStyle.Bold;
					camera_3_label.color = Color.green;
					break;
				case 3:
					camera_4_label.fontStyle = FontStyle.Bold;
					camera_4_label.color = Color.green;
					break;
				case 4:
					camera_5_label.fontStyle = FontStyle.Bold;
					camera_5_label.color = Color.green;
					break;
				case 5:
					camera_6_label.fontStyle = FontStyle.Bold;
					camera_6_label.color = Color.green;
					break;
				case 6:
					camera_7_label.fontStyle = FontStyle.Bold;
					camera_7_label.color = Color.green;
					break;
				case 7:
					camera_8_label.fontStyle = FontStyle.Bold;
					camera_8_label.color = Color.green;
					break;
				case 8:
					camera_8_label.fontStyle = FontStyle.Bold;
					camera_8_label.color = Color.green;
					break;
			}

			// The button shows a one-based number, for example c=8 displays "9".
			c++;
			uiManager.cam_selection_button_text.text = c.ToString();
		}

	}

	/// <summary>
	/// Index 8 marks the interior camera in StaticManager, outside the 0 to 3 range SwitchCamera
	/// cycles through. All cameras in allCameras are turned off before InteriorCam is turned on.
	/// Once button_free_rotate is found, button_enable_back_cam must also be findable or the next
	/// line throws.
	/// </summary>
	public void activateInteriorCam () {
		StaticManager.cameraIndex = 8 ;
		StaticManager.cameraChanged = true;
		foreach (GameObject cam in allCameras) {
			if (cam.activeSelf) {
				cam.SetActive (false);
			}
		}
		carController.transform.GetComponent<CarWindowsHelper>().interior_cam_active();
		InteriorCam.SetActive (true);
		if (GameObject.Find ("button_free_rotate") != null) {
			GameObject.Find ("button_free_rotate").SetActive (true);
			GameObject.Find ("button_enable_back_cam").SetActive (true);
		}

	}

	/// <summary>
	/// Does nothing unless GameObject.Find locates an active button_camera_8. The button's look,
	/// input and collider are disabled before it is hidden.
	/// </summary>
	public void deactivateInteriorCam () {
		if (GameObject.Find ("button_camera_8") != null) {

			GameObject button = GameObject.Find ("button_camera_8");

			button.transform.GetComponent<UIButton>().SetState(UIButtonColor.State.Disabled,true);
			button.transform.GetComponent<UIButton>().enabled = false;
			button.transform.GetComponent<BoxCollider>().enabled = false;
			button.SetActive(false);
			Debug.Log("deactivated interior cam");

			if (GameObject.Find ("button_free_rotate") != null) {
				GameObject.Find ("button_free_rotate").SetActive (false);
				GameObject.Find ("button_enable_back_cam").SetActive (false);
			}
			carController.transform.GetComponent<CarWindowsHelper>().interior_cam_passive();
		}
	}

	public void ApplySelectedCameraType(){
	}

	/// <summary>
	/// Switches through the NWH CameraChanger first, then highlights the label. It stores the index
	/// both locally and in StaticManager, and raises cameraChanged.
	/// </summary>
	public void selectCam(int _cameraIndex){
		Debug.Log(_cameraIndex);
		NWH.VehiclePhysics.CameraChanger.controllerInstance.SetCamera(_cameraIndex);
		cameraSetColor (_cameraIndex);
		cameraIndex = _cameraIndex;
		StaticManager.cameraIndex = cameraIndex;
		StaticManager.cameraChanged = true;
	}

	/// <summary>
	/// Holds the car in place: shifts into gear 0, turns on the stop lights, activates the brakes
	/// and applies the handbrake fully (1f).
	/// </summary>
	public void passive_car_controller(){
        NWH.VehiclePhysics.VehicleController.controllerInstance.transmission.ShiftInto(0, false);
        NWH.VehiclePhysics.VehicleController.controllerInstance.effects.lights.stopLights.TurnOn();
        NWH.VehiclePhysics.VehicleController.controllerInstance.brakes.Active = true;
        NWH.VehiclePhysics.VehicleController.controllerInstance.input.Handbrake = 1f;
	}

	public void active_car_controller(){
		if(carController){
			carController.WheelControllerStatus(true);
		}
        uiManager.level_label.SetActive (true);
	}

	/// <summary>
	/// Set in Start only when the finish light prop is found in the scene.
	/// </summary>
	private bool have_finish_light = false;
	private Rotated_Light_Controller finish_light;

    /// <summary>
    /// On the last level it shows the all-levels-finished page and skips achievements, the
    /// interstitial and the delayed success page. Otherwise the interstitial appears first only
    /// when the ad type is "before", and _LevelSuccess runs after ui_time.
    /// </summary>
    public void LevelSuccess()
    {
        sound_success.Play();
		colider_control = false;
		if (have_finish_light) {
			finish_light.StartAnimation ();
		}
		passive_car_controller ();
		if (LevelLoader.isLastLevel ()) {
			uiManager.ShowAllLevelsFinished ();
		}else {
            TestAchievement();
            if (ads.intersitial_show_type.Equals ("before")) {
				ads.showIntersitial ();
			}
			Invoke ("_LevelSuccess", ui_time);
		}
	}

    /// <summary>
    /// Returns without reporting if game services are unavailable or the user is not authenticated.
    /// Level is zero-based, so level 4 of theme 0 is the fifth level. Theme achievements fire at
    /// theme 0 level 49 and at level 39 of themes 1 to 5. Each is skipped when a PlayerPrefs key of
    /// the same name exists, which ReportProgressWithGlobalID writes on success.
    /// </summary>
    public static void TestAchievement()
    {
        if (NPBinding.GameServices.IsAvailable() == false)
            return;

        if ((NPBinding.GameServices.LocalUser.IsAuthenticated) == true)
        {
            int level, theme;
            level = PlayerPrefs.GetInt("load_level", 0);
            theme = PlayerPrefs.GetInt("load_theme", 0);

            Debug.Log("Achievement test ! theme:" + theme + " level:" + level);
                
            if ( theme == 0 && level == 4)
            {
                Debug.Log("Triggered unlock achievement first_5_level_completed");
                UnlockAchievement("first_5_level_completed");
            }

            if ( theme == 0 && level == 49 ){
               
                if  (PlayerPrefs.HasKey("theme_2_unlocked") == false) {
                    Debug.Log("Triggered unlock achievement theme_2_unlocked");
                    UnlockAchievement("theme_2_unlocked");
                }
            }
            if (theme == 1 && level == 39)
            {
                if (PlayerPrefs.HasKey("theme_3_unlocked") == false)
                {
                    Debug.Log("Triggered unlock achievement theme_3_unlocked");
                    UnlockAchievement("theme_3_unlocked");
                }
            }

            if (theme == 2 && level == 39)
            {
                if (PlayerPrefs.HasKey("theme_4_unlocked") == false)
                {
                    Debug.Log("Triggered unlock achievement theme_4_unlocked");
                    UnlockAchievement("theme_4_unlocked");
                }
            }

            if (theme == 3 && level == 39)
            {
                if (PlayerPrefs.HasKey("theme_5_unlocked") == false)
                {
                    Debug.Log("Triggered unlock achievement theme_5_unlocked");
                    UnlockAchievement("theme_5_unlocked");
                }
            }

            if (theme == 4 && level == 39)
            {
                if (PlayerPrefs.HasKey("theme_6_unlocked") == false)
                {
                    Debug.Log("Triggered unlock achievement theme_6_unlocked");
                    UnlockAchievement("theme_6_unlocked");
                }
            }

            if (theme == 5 && level == 39)
            {
                if (PlayerPrefs.HasKey("theme_7_unlocked") == false)
                {
                    Debug.Log("Triggered unlock achievement theme_6_unlocked");
                    UnlockAchievement("theme_7_unlocked");
                }
            }
                    
            Debug.Log("hoop");
        }
    }

    /// <summary>
    /// Reports 100% progress. On success it stores the GID as a PlayerPrefs key set to 1. On
    /// failure it only logs and stores nothing, so a later TestAchievement call can report again.
    /// </summary>
    private static void ReportProgressWithGlobalID(string _achievementGID)
    {
        double _progress = 100.00;

        NPBinding.GameServices.ReportProgressWithGlobalID(
            _achievementGID, 
            _progress, 
            (bool _status, string _error) => {
                if (_status)
                {
                    Debug.Log(string.Format("Request to report progress of achievement with GID= {0} finished successfully.", _achievementGID));
                    Debug.Log(string.Format("Percentage completed= {0}.", _progress));

                    // PlayerPrefs
                    PlayerPrefs.SetInt(_achievementGID , 1)  ;

                }
                else
                {
                    Debug.Log(string.Format("Request to report progress of achievement with GID= {0} failed.", _achievementGID));
                    Debug.Log(string.Format("Error= {0}.", _error.GetPrintableString()));
                }
            }
        );
    }

    private static void UnlockAchievement(string achievementGID)
    {
        ReportProgressWithGlobalID(achievementGID);
    }

    /// <summary>
    /// Delayed second half of a success. It increments game_play_count, calls Report(true), then
    /// shows the success page.
    /// </summary>
    void _LevelSuccess(){
		colider_control = false;
		passive_car_controller ();
		int c = PlayerPrefs.GetInt("game_play_count",0);
		c++;
		PlayerPrefs.SetInt("game_play_count", c);
		Report (true);
		uiManager.ShowSuccessPage();
	}

	public void showCameraFocusCurtain(){
		status_displayShowCameraFocusCurtain = true;
		uiManager.camera_focus_curtain.SetActive(true);
	}

	/// <summary>
	/// Does the same accounting as a failure, increments game_play_count and calls Report(false),
	/// before restarting. The curtain flags are cleared after the asynchronous reload has started.
	/// </summary>
	public void hideCameraFocusCurtainCleanRestart(){
		colider_control = false;
		passive_car_controller ();
		int c = PlayerPrefs.GetInt("game_play_count",0);
		c++;
		PlayerPrefs.SetInt("game_play_count", c);
		Report (false);
		RestartLevel();
		status_displayShowCameraFocusCurtain = false;
		uiManager.camera_focus_curtain.SetActive(false);
	}

	public void hideCameraFocusCurtain(){
		status_displayShowCameraFocusCurtain = false;
		uiManager.camera_focus_curtain.SetActive(false);
		RestartLevel();
	}

	/// <summary>
	/// Each call while StaticManager.camera_tutorial_check is set adds one to the check index.
	/// While the tutorial pref is 0, it returns true once, on the call where the index reaches the
	/// limit, and it also sets the pref to 1 and stops checking. If the pref is already 1, it stops
	/// checking and returns false.
	/// </summary>
	public bool mustShowCameraFocus() {
		if (StaticManager.camera_tutorial_check) {
			StaticManager.camera_tutorial_check_index++;
			if (PlayerPrefs.GetInt ("camera_focus_tutorial", 0) == 0) {
				if (StaticManager.camera_tutorial_check_index >=	StaticManager.camera_tutorial_check_limit ) {
					PlayerPrefs.SetInt ("camera_focus_tutorial", 1);
					print("Tutorial triggered");
					StaticManager.camera_tutorial_check = false;
					return true;
				} else {
					return false;
				}
			} else {
				StaticManager.camera_tutorial_check = false;
				return false;
			}
		} else {
			return false;
		}
	}

	/// <summary>
	/// Tester mode keeps the car active and never shows the fail page. While the curtain is shown,
	/// the interstitial and fail page are skipped.
	/// </summary>
	void LevelFailSeq(){
		colider_control = false;
		if (!StaticManager.levelTesterMode) {
			passive_car_controller ();
		}
		int c = PlayerPrefs.GetInt("game_play_count",0);
		c++;
		PlayerPrefs.SetInt("game_play_count", c);
		Report (false);

		if ( status_displayShowCameraFocusCurtain ) {
		} else {
			if (ads.intersitial_show_type.Equals ("before")) {
				ads.showIntersitial ();
			}
			if (!StaticManager.levelTesterMode) {
				Invoke ("_LevelFail", ui_time);
			}
		}
	}

	public void LevelWarning(){
		sound_warning.Play ();
	}

	public AudioSource sound_warning;
	public AudioSource sound_success;
	public AudioSource sound_fail;

	public string fail_prop_num;
	public string fail_prop_name;

	/// <summary>
	/// When the curtain is shown, LevelFailSeq does not run, so the play count and report wait for
	/// hideCameraFocusCurtainCleanRestart. The SwitchCamera path, through hideCameraFocusCurtain,
	/// does neither.
	/// </summary>
	public void LevelFail(){
		sound_fail.Play();
		if (mustShowCameraFocus()) { // tur ilk kez duser initial kamerada, tutorial olsun diye.
			showCameraFocusCurtain();
		} else {
			LevelFailSeq();
		}
	}

	public AdNetworkController ads;

	public GameObject l1;
	public GameObject l2;

	IEnumerator WaitForRequest(WWW www){ 
		yield return www;
		// check for errors
		if (www.error == null){
		}
		else {
		}
	}

	void Report(bool status){
	}

	void _LevelFail(){
		uiManager.ShowFailPage();
	}

	// Use this for initialization
	void Start () {
		// The selected car follows the theme index and is written to both StaticManager and
		// PlayerPrefs.
		int stheme = PlayerPrefs.GetInt("load_theme",0);
		StaticManager.selected_car = stheme;		
		PlayerPrefs.SetInt("selected_car", stheme);
		StaticManager.SetCrash (crashTable, crashText);
		// Needs active scene objects named AdManager and GameUI. The uiManager set in the
		// inspector is replaced by the found one.
		ads = GameObject.Find ("AdManager").transform.GetComponent<AdNetworkController> ();
		ads.hideCornerAd ();
		start_time = Time.time;
		uiManager = GameObject.Find ("GameUI").transform.GetComponent<GameUIManager>();
		if (b_load_level) {
			load_theme = PlayerPrefs.GetInt("load_theme",0);
			load_level = PlayerPrefs.GetInt("load_level",0);
			LevelLoader.InitLevels ();
			LevelLoader.LevelLoad (this);
            if ( start_animation_animated == true) {
				active_car_controller();
			}
			scene_contents = GameObject.Find("Scene_Contents");
		} else {
			Invoke ("yakala", 2f);
		}
        if (GameObject.Find ("game_prop_30_start_stop_isildak") != null) {
			finish_light = GameObject.Find ("game_prop_30_start_stop_isildak").GetComponent<Rotated_Light_Controller>();
			have_finish_light = true;
		}

		// -1 means no camera was chosen before. Index 8 also resets the orbit camera. The button
		// text is the index plus one, capped at 9.
		if (StaticManager.cameraIndex != -1) {
			if (StaticManager.cameraIndex == 8) {
				selectCam (8);
				uiManager.resetOrbitCam();
			} else {
				selectCam (StaticManager.cameraIndex);
			}
			int tmpIndex = StaticManager.cameraIndex + 1;
			if (tmpIndex > 9) {
				tmpIndex = 9;
			}
			uiManager.cam_selection_button_text.text = tmpIndex.ToString ();
		}

		ads.hideCornerAd ();
		checkSmartBanner ();
		el ();

		int theme = PlayerPrefs.GetInt ("load_theme", 0);
		int level = PlayerPrefs.GetInt ("load_level", 0);
		level++;
		string aname = "mini_" + theme + "_" + level;

	}

	public void yakala(){
		Debug.Log ("yakala");
	}

	void el(){
		Debug.Log("lights enabled");
	}

	void OnDestroy(){
	}

	private GoogleMobileAds.Api.BannerView admob_bannerView;

	public float smart_bannner_height = 0;

	/// <summary>
	/// Runs 0.45 s after an ad loads, passing the stored height to the UI so it can move its
	/// buttons.
	/// </summary>
	void _receivedAdEvent(){
		uiManager.adLoadedRepositionButtons (smart_bannner_height);
	}

	public void HandleAdLoaded (object sender, System.EventArgs args)
	{
		// Stores the height of AdSize.Banner, then defers the repositioning through Invoke.
		smart_bannner_height =  GoogleMobileAds.Api.AdSize.Banner.Height;
		Invoke ("_receivedAdEvent",0.45f);
	}

	private GameObject scene_contents;

	/// <summary>
	/// Requests a banner only when the stored level index is above 2, that is from the fourth level
	/// on, and only when banners are on with type "admob". The banner goes at the top, and
	/// HandleAdLoaded is subscribed before LoadAd so the loaded event is not missed.
	/// </summary>
	void checkSmartBanner(){

		if (PlayerPrefs.GetInt ("load_level", 0) > 2) {
			if (ads.bannerAd && ads.banner_ad_type.Equals ("admob")) {
				ads.admob_bannerView = new GoogleMobileAds.Api.BannerView (ads.param_admob_banner_id, GoogleMobileAds.Api.AdSize.SmartBanner, GoogleMobileAds.Api.AdPosition.Top);
				ads.admob_bannerView.OnAdLoaded += this.HandleAdLoaded;
				ads.admob_bannerView.LoadAd (ads.CreateAdRequest ());
			}
		}
	}

}
