using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;



#if UNITY_EDITOR
using UnityEditor;
#endif


public class MainMenuController : GameBaseController {
	public List<GameObject> cars = new List<GameObject>();
	public List<GameObject> list_container_customize = new List<GameObject>();
	public List<GameObject> list_container_customize_preset = new List<GameObject>();
	public List<GameObject> list_container_customize_colors = new List<GameObject>();
	public List<GameObject> list_container_customize_stickers = new List<GameObject>();
	public List<GameObject> list_container_customize_others = new List<GameObject>();
	public List<GameObject> list_container_customize_others2 = new List<GameObject>();
	public List<UISprite> list_color_object_buttons_car_0 = new List<UISprite>();
	public List<UISprite> list_color_object_buttons_car_1 = new List<UISprite>();
	public List<UISprite> list_color_object_buttons_car_2 = new List<UISprite>();
	public List<UISprite> list_color_object_buttons_car_2_down = new List<UISprite>();
	public List<UISprite> list_other_object_buttons_car_0 = new List<UISprite>();
	public List<UISprite> list_other_object_buttons_car_1 = new List<UISprite>();
	public List<UISprite> list_other_object_buttons_car_2 = new List<UISprite>();
	public List<UISprite> list_other_object_2_buttons_car_0 = new List<UISprite>();
	public List<UISprite> list_other_object_2_buttons_car_1 = new List<UISprite>();
	public List<UISprite> list_other_object_2_buttons_car_2 = new List<UISprite>();
	public List<UISprite> list_decal_object_buttons_car_0 = new List<UISprite>();
	public List<UISprite> list_decal_object_buttons_car_1 = new List<UISprite>();
	public List<UISprite> list_decal_object_buttons_car_2 = new List<UISprite>();
	public List<UISprite> list_preset_object_buttons_car_0 = new List<UISprite>();
	public List<UISprite> list_preset_object_buttons_car_1 = new List<UISprite>();
	public List<UISprite> list_preset_object_buttons_car_2 = new List<UISprite>();
	public List<UISprite> list_light_custom_color = new List<UISprite>();
	public List<UISprite> list_light_custom_stickers = new List<UISprite>();
	public List<UISprite> list_light_custom_others = new List<UISprite>();
	public List<UISprite> list_light_custom_presets = new List<UISprite>();
	public List<UISprite> otherObjectsButtons = new List<UISprite>();
	public List<UISprite> otherObjectsButtons_2 = new List<UISprite>();
	public List<UISprite> colorObjectsButtons = new List<UISprite>();
	public List<UISprite> decalObjectsButtons = new List<UISprite>();
	public List<UISprite> topdecalObjectsButtons = new List<UISprite>();
	public List<UISprite> topdecalObjectsButtons2 = new List<UISprite>();
	public List<UISprite> presetObjectsButtons = new List<UISprite>();
	public List<UISprite> list_colorObjectsButtons = new List<UISprite>();
	string other_ad_url = "";
	public GarrageCarSelectorMenuHelper garrageObject;
	public GameObject skip_level_promotion_button;
	public GameObject container_themes;
	public GameObject container_levels;
	public GameObject container_mainmenu;
	public GameObject container_loader;
	public GameObject decal_car;
	public GameObject container_customize;
	public GameObject container_settings;
	public GameObject skip_level_message_view;
	public GameObject exit_view;
	public GameObject alert_view;
	public GameObject rate_us_view;
	public GameObject other_apps_view;
	public GameObject container_car_buttons;
	public GameObject promotion_view;
	public GameObject container_customize_colors;
	public GameObject container_customize_stickers;
	public GameObject container_customize_others_2;
	public GameObject container_customize_others;
	public GameObject container_customize_preset;
	public GameObject other_games_button;
	public GameObject levels_grid;
	public UISprite light_custom_color;
	public UISprite light_custom_stickers;
	public UISprite light_custom_others;
	public UISprite light_custom_others_2;
	public UISprite light_custom_presets;
	public UISprite light_custom_color_down;
	public GameObject levelScroolView;
	public GameObject BlackBackground;
	public CameraPosManager cmpos;
    public UISprite controls_left_button_sprite;
	public UISprite controls_right_button_sprite;
	public UISprite controls_tilt_button_sprite;
	public UISprite controls_tilt_button_right_sprite;
	public UISprite controls_two_button_right_sprite;
	public UISprite controls_two_button_left_sprite;
	public UISprite controls_gamepad_sprite;
	public CameraPosManager2 c_pos;
	public CameraPosManager2 c_pos_car_1;
	public CameraPosManager2 c_pos_car_2;
	public CameraPosManager2 c_pos_car_3;
	public List<Texture> decal_textures = new List<Texture>();
	public List<GameObject> other_objects = new List<GameObject>();
	private float level_buton_height = 108f;
	public UITexture otherAppsIcon;
	public UILabel otherAppsText;
	public GameObject default_mirror;
	bool debug_mode = false;
	private bool levels_filled = false;
	public GameObject c;
	private bool soundSet;
	public CarStyleManager_new csm;
	private AndroidJavaObject toastExample;
	private AndroidJavaObject activityContext;
	public GameObject SenseContainer;
	public GameObject TwoButtonsContainer;
	public AdNetworkController ads;
	private Texture2D mTex;
	private Texture2D mTex2;
	public UILabel add_text;
	public UISlider settings_sfx_vol_slider;
	public UISlider settings_sound_vol_slider;
	public UISlider settings_sense_slider;
	public MainMenuMultiCameraController mm_multi_camera;
	public GameObject car_button_1;
	public GameObject car_button_2;
	public GameObject car_button_3;
	public GameObject qsettingsui;

	public void AddShortCut()
	{

	}

	void posManagersFix()

    {

        
	}

    void display_promotion()
    {
		skip_level_promotion_button.SetActive(true);
    }

	void Awake()
	{
        
    }

    public void SetSense(UIScrollBar val)
	{
        
        PlayerPrefs.SetFloat("tilt_sense", val.value);
        StaticManager.gyroSens = val.value;
	}
    
	void Start()
	{
		StaticManager.gyroSens = PlayerPrefs.GetFloat("tilt_sense", 1f);
        if (GameObject.Find("AdManager").transform.GetComponent<AdNetworkController>().skip_level_promotion_status)
            skip_level_promotion_button.SetActive(true);


        Time.timeScale = 0.8f;

		StaticManager.disableAntiAlising();
		displayMainMenu();
		StaticManager.itsFirstTime();
		PlayerPrefs.SetInt("init_count", PlayerPrefs.GetInt("init_count", 0) + 1);
		StaticManager.selected_car = PlayerPrefs.GetInt("selected_car", 0);
		if (StaticManager.selected_car == 0)
			c_pos = c_pos_car_1;
		if (StaticManager.selected_car == 1)
			c_pos = c_pos_car_2;
		if (StaticManager.selected_car == 2)
			c_pos = c_pos_car_3;
		c = GameObject.Find("vehicle_hatchback");

		if(PlayerPrefs.HasKey("open_theme_window") && PlayerPrefs.GetInt("open_theme_window", 0)==1)
        {
			PlayerPrefs.SetInt("open_theme_window", 0);
			ButtonStart();
		}
        SoundManager.SoundSet(transform);
	 
		if (PlayerPrefs.HasKey("theme_4_patched") == false)
		{
			if (PlayerPrefs.HasKey("3_1") 
				&& PlayerPrefs.GetInt("3_" + StaticLevelUnlockTerms.theme_4_unlock_level_count_min, 0) == 1)
			{
				PlayerPrefs.SetInt("4_0", 1);
			}

			if (PlayerPrefs.HasKey("4_1")
				&& PlayerPrefs.GetInt("4_" + StaticLevelUnlockTerms.theme_5_unlock_level_count_min, 0) == 1)
			{
				PlayerPrefs.SetInt("5_0", 1);
			}

			PlayerPrefs.SetInt("theme_4_patched", 1);
			Debug.Log("Theme 4 patched ");
		}
	}


	IEnumerator DownloadAndShowOtherAppsBanner(string _url)
	{
		
		Debug.Log("URL:DownloadAndShowOtherAppsBanner:" + _url);
		WWW www = new WWW(_url);
		yield return www;
		mTex2 = www.texture;
		if (www.error == null && mTex2 != null)
		{
			if(StaticManager.other_app_VO.status)
            {
				GameObject OtherAppIcon_OBJ = GameObject.Find("OtherAppIcon");
				if (OtherAppIcon_OBJ != null)
				{
					OtherAppIcon_OBJ.transform.GetComponent<OtherGameIconController>().IconButton.GetComponent<UITexture>().mainTexture = mTex2;
					OtherAppIcon_OBJ.transform.GetComponent<OtherGameIconController>().IconButton.GetComponent<UITexture>().width = StaticManager.other_app_VO.width;
					OtherAppIcon_OBJ.transform.GetComponent<OtherGameIconController>().IconButton.GetComponent<UITexture>().height = StaticManager.other_app_VO.height;
					OtherAppIcon_OBJ.transform.GetComponent<OtherGameIconController>().IconButton.transform.gameObject.SetActive(true); 
				}
			}
		}

		www.Dispose();
	}

	IEnumerator DownloadAndShowOtherApps(string _url)
	{
		WWW www = new WWW(_url);
		yield return www;
		mTex = www.texture;
		if (www.error == null && mTex != null)
		{
			otherAppsIcon.transform.gameObject.GetComponent<UITexture>().mainTexture = mTex;
			menuState = E_menuState.rateusView;
			other_apps_view.transform.gameObject.SetActive(true);
		}

		www.Dispose();
	}
	public void showAppBanner(string bannerURL, string _otherAppMarketLink, bool bannerstatus, int banner_w, int banner_h)
    {
		StaticManager.other_app_VO.icon_url = bannerURL;
		StaticManager.other_app_VO.link = _otherAppMarketLink;
		StaticManager.other_app_VO.width = banner_w;
		StaticManager.other_app_VO.height = banner_h;
		StaticManager.other_app_VO.status = bannerstatus;
		if(bannerstatus)
          StartCoroutine("DownloadAndShowOtherAppsBanner", bannerURL);
	}
	public void showOtherApps(string _otherAppName, string _otherAppIcon, string _otherAppMarketLink, bool track, string track_url_)
	{
		otherAppsText.text = _otherAppName;
		other_apps_view.GetComponent<AlertContainer>().store_link = _otherAppMarketLink;
		other_apps_view.GetComponent<AlertContainer>().track = track;
		other_apps_view.GetComponent<AlertContainer>().track_url = track_url_;
		StartCoroutine("DownloadAndShowOtherApps", _otherAppIcon);
	}
	public void showRateUs()
	{
		menuState = E_menuState.rateusView;
        rate_us_view.transform.gameObject.SetActive(true);
		PlayerPrefs.SetInt("rateus_show", PlayerPrefs.GetInt("game_play_count", 0));

	}

	public void ShowSkipLevelScreen()
	{
		Invoke("_ShowSkipLevelScreen", 1.3f);
	}

	public void _ShowSkipLevelScreen()
	{
		RightSideShow(skip_level_message_view, "", E_menuState.empty);
	}

	public void enableOtherAdButton(string _otheraddurl)
	{
		other_ad_url = _otheraddurl;
		other_games_button.SetActive(true);
	}
	private void showMainRight()
    {
		LeftSideShow(container_mainmenu, "", E_menuState.main_screen);
	}

	public void displayMainMenu()
	{
		container_car_buttons.SetActive(true);
		BottomSideShow(container_car_buttons, "showMainRight", E_menuState.main_screen);
		orbitEnable();
		if (other_ad_url.Length > 0)
		{
			other_games_button.SetActive(true);
		}
	}

	private void displayLevels()
	{
		
		LevelLoader.InitLevels();
		loader(true);

	}

	private void displaySettings()
	{
		orbitDisable();
		TopSideShow(container_settings, "", E_menuState.game_settings);
	}

	private void FillLevels()
	{
		int theme_ = PlayerPrefs.GetInt("load_theme", 0);
		if (levels_filled)
		{
			return;
		}

		foreach (Transform child in levels_grid.transform)
		{
			Destroy(child.gameObject);
		}

		float level_pos_x = 0;
		float level_pos_y = -90;
		int levelCount=LevelLoader.getLevelCount(theme_);
		Debug.LogWarning("theme:" + theme_ + "total level:" + levelCount);

		for (int i = 0; i < LevelLoader.getLevelCount(theme_); i++)
		{
			level_pos_x += 125;
			if (i % 5 == 0)
			{
				level_pos_y = level_pos_y - 112;
				level_pos_x = 0;

			}
			GameObject new_button = (GameObject)Instantiate(Resources.Load("level_button"), new Vector3(0, 0, 0), Quaternion.identity);
			new_button.gameObject.transform.parent = levels_grid.transform;
			new_button.gameObject.transform.localScale = new Vector3(1, 1, 1.00008f);
			new_button.gameObject.transform.localPosition = new Vector3(level_pos_x, level_pos_y, 0);
			int local_var = i + 1;
			new_button.transform.name = theme_.ToString() + "_" + i;

			if (PlayerPrefs.GetInt(theme_.ToString() + "_" + local_var, 0) == 1)
			{
				new_button.gameObject.GetComponent<MainMenuLevelButton>().setStatus(true);
				new_button.gameObject.GetComponent<MainMenuLevelButton>().menu = this;

			}
			else
			{
				if ((StaticManager.getLevel(new_button.transform.name)) == 1)
				{
					new_button.gameObject.GetComponent<MainMenuLevelButton>().setStatus(true);
				}
				else
				{
					new_button.gameObject.GetComponent<MainMenuLevelButton>().setStatus(false);
				}
				new_button.gameObject.GetComponent<MainMenuLevelButton>().menu = this;
			}

			new_button.transform.GetComponent<MainMenuLevelButton>().label.text = local_var.ToString();

			EventDelegate.Set(new_button.transform.GetComponent<UIButton>().onClick, new_button.gameObject.GetComponent<MainMenuLevelButton>().clicked);
		}

		levels_filled = true;
	}

	private void old_FillLevels()
    {
		int theme_ = PlayerPrefs.GetInt("load_theme", 0);
		if (levels_filled)
		{
			return;
		}

		foreach (Transform child in levels_grid.transform)
		{
			Destroy(child.gameObject);
		}

		float level_pos_x = 0;
		float level_pos_y = -90;
		int levelCount = LevelLoader.getLevelCount(theme_);
		Debug.Log("theme:" + theme_ + " level:" + levelCount);

		for (int i = 0; i < LevelLoader.getLevelCount(theme_); i++)
		{
			level_pos_x += 125;
			if (i % 5 == 0)
			{
				level_pos_y = level_pos_y - 112;
				level_pos_x = 0;

			}
			GameObject new_button = (GameObject)Instantiate(Resources.Load("level_button"), new Vector3(0, 0, 0), Quaternion.identity);
			new_button.gameObject.transform.parent = levels_grid.transform;
			new_button.gameObject.transform.localScale = new Vector3(1, 1, 1.00008f);
			new_button.gameObject.transform.localPosition = new Vector3(level_pos_x, level_pos_y, 0);
			int local_var = i + 1;
			new_button.transform.name = theme_.ToString() + "_" + i;

			if (PlayerPrefs.GetInt(theme_.ToString() + "_" + local_var, 0) == 1)
			{
				new_button.gameObject.GetComponent<MainMenuLevelButton>().setStatus(true);
				new_button.gameObject.GetComponent<MainMenuLevelButton>().menu = this;

			}
			else
			{
				if ((StaticManager.getLevel(new_button.transform.name)) == 1)
				{
					new_button.gameObject.GetComponent<MainMenuLevelButton>().setStatus(true);
				}
				else
				{
					new_button.gameObject.GetComponent<MainMenuLevelButton>().setStatus(false);
				}
				new_button.gameObject.GetComponent<MainMenuLevelButton>().menu = this;
			}

			new_button.transform.GetComponent<MainMenuLevelButton>().label.text = local_var.ToString();

			EventDelegate.Set(new_button.transform.GetComponent<UIButton>().onClick, new_button.gameObject.GetComponent<MainMenuLevelButton>().clicked);
		}

		levels_filled = true;
	}

	private void PromotionViewCalled()
	{
	}

	private void BackButtonCalled()
    {
		Debug.Log(menuState);
		if (menuState.ToString().Equals("empty"))
		{
			BlackBackground.SetActive(false);
			RightSideHide(exit_view, "displayMainMenu", E_menuState.main_screen);
			return;
		}
		switch (menuState)
        {
			case E_menuState.exit_view:
				BlackBackground.SetActive(false);

				RightSideHide(exit_view, "displayMainMenu", E_menuState.main_screen);
				break;
			case E_menuState.game_settings:
				TopSideHide(container_settings, "displayMainMenu", E_menuState.main_screen);
				break;
			case E_menuState.custom_ride:
				BottomSideHide(lastBottomObject, "hide_customisationmenu", E_menuState.empty);

				break;
			case E_menuState.level_select:
				RightSideHide(container_levels, "displayMainMenu", E_menuState.main_screen);
				break;
			case E_menuState.alertView:
				alert_view.transform.gameObject.SetActive(false);
				menuState = E_menuState.main_screen;
				break;
			case E_menuState.rateusView:
				rate_us_view.transform.gameObject.SetActive(false);
				other_apps_view.transform.gameObject.SetActive(false);
				menuState = E_menuState.main_screen;
				break;
			case E_menuState.main_screen:
				LeftSideHide(container_mainmenu, "_exit_show", E_menuState.exit_view);

				break;
			case E_menuState.empty:
				LeftSideHide(container_mainmenu, "_exit_show", E_menuState.exit_view);

				break;
        }
    }


    private void Update(){
    	
    	if(Input.GetKeyDown(KeyCode.Escape))
    	{
    		BackButtonCalled();
    	}
    }

    private void hede(AbstractGoTween g)
    {
    	print("hede");
    }

    private void displayGarrage()
    {
		loader(true);
		light_custom_color = list_light_custom_color[StaticManager.selected_car];
		light_custom_stickers = list_light_custom_stickers[StaticManager.selected_car];
		container_customize_colors = list_container_customize_colors[StaticManager.selected_car];
		container_customize_stickers = list_container_customize_stickers[StaticManager.selected_car];
		StaticManager.car_down_color_selected = false;
		light_custom_color.spriteName = "isik_active";
		light_custom_stickers.spriteName = "isik_pasive";
		if (StaticManager.selected_car == 2)
			light_custom_color_down.spriteName = "isik_pasive";
		if (StaticManager.selected_car == 2)
			light_custom_color.spriteName = "isik_active";
		container_levels.SetActive(false);
		container_mainmenu.SetActive(false);

		container_customize = list_container_customize[StaticManager.selected_car];
		LeftSideShow(container_customize, "displayBottomCustomzationBar", E_menuState.empty);

        loader(false);
	}

    private void displayBottomCustomzationBar()
    {
		if (StaticManager.selected_car == 2)
		{
			container_customize_colors = list_container_customize_colors[PlayerPrefs.GetInt("selected_car", 0)];
			BottomSideShow(container_customize_colors, "", E_menuState.custom_ride);
		}
		else
		{
			container_customize_preset = list_container_customize_preset[PlayerPrefs.GetInt("selected_car", 0)];
			BottomSideShow(container_customize_colors, "", E_menuState.custom_ride);

		}

	}
	public void OpenLink()
	{
		Application.OpenURL(ads.corner_ad_other_link);
	}
	
	public void RateUs()
	{

		PlayerPrefs.SetInt("rated", 1);
		PlayerPrefs.SetInt("90_0", 1);
		if (PlayerPrefs.HasKey("bonus_theme_tip_display") == false)
		{
			PlayerPrefs.SetInt("bonus_theme_tip_display", 1);
		}

		Application.OpenURL("market://details?id=net.example.parkinggame");
	}

	private void otherApps()
	{
		Application.OpenURL(other_ad_url);
	}

	public void loader(bool status)
	{
		if (status == true )
			container_loader.SetActive(true);
		else
			container_loader.SetActive(false);
	}

	private void _exit_show()
	{
		BlackBackground.SetActive(true);
		{
			RightSideShow(exit_view, "", E_menuState.exit_view);
		}

		BottomSideHide(container_car_buttons, "", E_menuState.exit_view);
	}

	public void showAlertWindow(string open, string close, string link, string message)
    {
		Debug.Log(message);
		menuState = E_menuState.alertView;
		AlertContainer _tmp = alert_view.transform.GetComponent<AlertContainer>();
		_tmp.yes_text.text = open;
		_tmp.no_text.text = close;
		_tmp.message_text.text = message;
		_tmp.store_link = link;
		alert_view.transform.gameObject.SetActive(true);
	}
	void PosLevelGrid()
    {

		float scrollY = 685;
		float clipY = -460.4977f;
		if (PlayerPrefs.HasKey("grid_pos_capture_v")==false)
		{
			scrollY = levelScroolView.transform.localPosition.y;
			clipY = levelScroolView.transform.GetComponent<UIPanel>().clipOffset.y;
			PlayerPrefs.SetFloat("y1", scrollY);
			PlayerPrefs.SetInt("grid_pos_capture_v", 1);
			PlayerPrefs.SetFloat("y2", clipY);
		}
		else
		{
			scrollY = PlayerPrefs.GetFloat("y1", 685);
			clipY = PlayerPrefs.GetFloat("y2", -460.4977f);
		}
		int currentTheme = PlayerPrefs.GetInt("load_theme", 0);
		int currentLevel = PlayerPrefs.GetInt("load_level_"+ currentTheme, 0);
		float yturn = 112 * ((currentLevel - 1) / 5);
		levelScroolView.transform.localPosition = new Vector3(levelScroolView.transform.localPosition.x, scrollY+yturn, levelScroolView.transform.localPosition.z);

		levelScroolView.transform.GetComponent<UIPanel>().clipOffset = new Vector2(levelScroolView.transform.GetComponent<UIPanel>().clipOffset.x, clipY - yturn);

	}
	void _report_promo_yes()
	{
		StaticManager.ReportPromotion("watch_start_in_main_menu");
	}

	public void ButtonClicked(GameObject button)   {
		if (button.name.Equals("button_unlock"))
		{
			for (int i = 0; i <= StaticLevelUnlockTerms.total_count_level_0; i++)
			{
				PlayerPrefs.SetInt("0_" + i, 1);
			}
			for (int i = 0; i <= StaticLevelUnlockTerms.total_count_level_1; i++)
			{
				PlayerPrefs.SetInt("1_" + i, 1);
			}
			for (int i = 0; i <= StaticLevelUnlockTerms.total_count_level_2; i++)
			{
				PlayerPrefs.SetInt("2_" + i, 1);
			}
			for (int i = 0; i <= StaticLevelUnlockTerms.total_count_level_3; i++)
			{
				PlayerPrefs.SetInt("3_" + i, 1);
			}
			for (int i = 0; i <= StaticLevelUnlockTerms.total_count_level_4; i++)
			{
				PlayerPrefs.SetInt("4_" + i, 1);
			}
			for (int i = 0; i <= StaticLevelUnlockTerms.total_count_level_90; i++)
			{
				PlayerPrefs.SetInt("90_" + i, 1);
			}

			PlayerPrefs.SetInt("sright", 999);
			Debug.Log("all unlocked all");
			return;
		}


		GameObject new_music_tip = GameObject.Find("NewMusicTip");
		if (new_music_tip != null)
		{
			new_music_tip.transform.gameObject.SendMessage("hide");
		}
		Debug.Log(button.name);

		if (button.name.Equals("car_1"))
		{
			PlayerPrefs.SetInt("selected_car", 0);
			StaticManager.selected_car = 0;
			button.GetComponent<UIButton>().defaultColor = new Color(255 / 255f, 248 / 255f, 0 / 255f);
			button.GetComponent<UIButton>().UpdateColor(true);
			car_button_2.GetComponent<UIButton>().defaultColor = new Color(255 / 255f, 255 / 255f, 255 / 255f);
			car_button_3.GetComponent<UIButton>().defaultColor = new Color(255 / 255f, 255 / 255f, 255 / 255f);
			c_pos = c_pos_car_1;
		}
		if (button.name.Equals("car_2"))
		{
			PlayerPrefs.SetInt("selected_car", 1);
			StaticManager.selected_car = 1;
			car_button_1.GetComponent<UIButton>().defaultColor = new Color(255 / 255f, 255 / 255f, 255 / 255f);
			button.GetComponent<UIButton>().defaultColor = new Color(255 / 255f, 103 / 255f, 0 / 255f);
			car_button_3.GetComponent<UIButton>().defaultColor = new Color(255 / 255f, 255 / 255f, 255 / 255f);
			c_pos = c_pos_car_2;
		}
		if (button.name.Equals("car_3"))
		{
			PlayerPrefs.SetInt("selected_car", 2);
			StaticManager.selected_car = 2;
			Debug.Log("burayi biraktim sonraya");
			c_pos = c_pos_car_3;
		}
		if (button.name.Equals("button_exit"))
		{
            orbitDisable();
            BackButtonCalled();
		}


		if (button.name.Equals("promotion_yes_button"))
		{
			AdNetworkController _temp = GameObject.FindGameObjectWithTag("admanager").transform.GetComponent<AdNetworkController>();
			if (StaticManager.skip_level_type.Equals("admob"))
			{
				Debug.Log("admob selected");
				if (skip_level_promotion_button.transform.GetComponent<SkipLevelPromotionButton>().rewarded_admob_video.IsLoaded())
				{
					closeSkipLevelPromotionOfferWindow();
					
					_report_promo_yes();
					skip_level_promotion_button.transform.GetComponent<SkipLevelPromotionButton>().rewarded_admob_video.Show();
				}
			}
			StaticManager.ReportPromotion("view_promotion_in_main_menu");
		}

		if (button.name.Equals("promotion_no_button"))
		{
			BlackBackground.SetActive(false);
			RightSideHide(promotion_view, "displayMainMenu", E_menuState.empty);
			orbitEnable();
		}

		if (button.name.Equals("skip_level_token"))
		{
			if (StaticManager.skip_level_promotion_bypass_prompt)
			{
				AdNetworkController _temp = GameObject.FindGameObjectWithTag("admanager").transform.GetComponent<AdNetworkController>();
				if (StaticManager.skip_level_type.Equals("admob"))
				{
					Debug.Log("admob selected");
					if (skip_level_promotion_button.transform.GetComponent<SkipLevelPromotionButton>().rewarded_admob_video.IsLoaded())
					{
						closeSkipLevelPromotionOfferWindow();
						_report_promo_yes();

						skip_level_promotion_button.transform.GetComponent<SkipLevelPromotionButton>().rewarded_admob_video.Show();
					}
				}
				StaticManager.ReportPromotion("view_promotion_in_main_menu");
			}
			else
			{
				orbitDisable();
				if (StaticManager.skip_level_promotion_text.Length > 5)
				{
					add_text.transform.GetComponent<UILocalize>().enabled = false;
					add_text.text = StaticManager.skip_level_promotion_text;
				}
				BlackBackground.SetActive(true);
				LeftSideHide(container_mainmenu, "", E_menuState.empty);
				RightSideShow(promotion_view, "", E_menuState.empty);
			}

		}

		if (button.name.Equals("exit_no_button"))
		{
			BlackBackground.SetActive(false);
			exit_view.SetActive(false);
			displayMainMenu();
		}

		if (button.name.Equals("exit_yes_button"))
		{
			Application.Quit();
			return;
		}

		if (button.name.Equals("skip_level_close_button"))
		{
			RightSideHide(skip_level_message_view, "", E_menuState.empty);

		}
		if (button.name.StartsWith("color_selection"))
		{
			int val = int.Parse(button.name.Split('_')[2]);
			GameObject ccm = GameObject.FindGameObjectWithTag("car_body");
			ccm.GetComponent<CarStyleManager_new>().ApplyDecal(-1);
			ccm.GetComponent<CarStyleManager_new>().ApplyColor(val);
			StaticManager.setColor(val);
			UpdateColorButtons();
			CloudManager.Instance.SyncOthers();
			return;

		}

        if (button.name.StartsWith("preset"))
        {
            int val = int.Parse(button.name.Split('_')[1]);
			
			foreach (UISprite ele in presetObjectsButtons)
			{
				ele.spriteName = "sel_passive";
				ele.transform.gameObject.SetActive(false);
			}


			PlayerPrefs.SetInt("preset_id", val);
			print("preset status:" + PlayerPrefs.GetInt("preset_id", 0));
			print("preset start status:" + PlayerPrefs.GetInt("preset_status", 0));


			presetObjectsButtons[val].transform.gameObject.SetActive(true);
			presetObjectsButtons[val].spriteName = "sel_active";

			switch (val)
			{
				case 0:
                    csm.hideOtherObjects();
                    StaticManager.deactiveAllOtherObject();
                    StaticManager.activeOtherObject(0);
                    csm.showOtherObject(0);
                    StaticManager.setDecal(0, StaticManager.selected_car);
					csm.ApplyDecal(0);
					StaticManager.setColor(3);
					csm.ApplyColor(3);
					default_mirror.SetActive(true);
                    break;
				case 1:
                    csm.hideOtherObjects();
                    StaticManager.deactiveAllOtherObject();

					default_mirror.SetActive(true);
					StaticManager.setDecal(5, StaticManager.selected_car);
					csm.ApplyDecal(5);
					StaticManager.setColor(0);
					csm.ApplyColor(0);
					StaticManager.activeOtherObject(0);
					csm.showOtherObject(0);

					StaticManager.activeOtherObject(2);
					csm.showOtherObject(2);

					StaticManager.activeOtherObject(4);
					csm.showOtherObject(4);

					StaticManager.activeOtherObject(5);
					csm.showOtherObject(5);
                    break;
				case 2:
                    csm.hideOtherObjects();
                    StaticManager.deactiveAllOtherObject();
					default_mirror.SetActive(true);

					StaticManager.activeOtherObject(0);
					csm.showOtherObject(0);

					StaticManager.activeOtherObject(3);
					csm.showOtherObject(3);

					StaticManager.activeOtherObject(4);
					csm.showOtherObject(4);

					StaticManager.setDecal(3, StaticManager.selected_car);
					csm.ApplyDecal(3);
					StaticManager.setColor(6);
					csm.ApplyColor(6);
                    break;
				case 3:
                    csm.hideOtherObjects();
                    StaticManager.deactiveAllOtherObject();
					default_mirror.SetActive(false);
					StaticManager.setColor(3);
					csm.ApplyColor(3);

					StaticManager.activeOtherObject(0);
					csm.showOtherObject(0);

					StaticManager.activeOtherObject(1);
					csm.showOtherObject(1);

					StaticManager.setDecal(6, StaticManager.selected_car);
					csm.ApplyDecal(6);
                    break;
				case 4:
                    csm.hideOtherObjects();
                    StaticManager.deactiveAllOtherObject();
					default_mirror.SetActive(false);
					StaticManager.activeOtherObject(3);
					csm.showOtherObject(3);

					StaticManager.activeOtherObject(4);
					csm.showOtherObject(4);

					StaticManager.activeOtherObject(5);
					csm.showOtherObject(5);

					StaticManager.activeOtherObject(0);
					csm.showOtherObject(0);

					StaticManager.setDecal(4, StaticManager.selected_car);
					csm.ApplyDecal(4);
					StaticManager.setColor(2);
					csm.ApplyColor(2);

                    break;
			}

			PlayerPrefs.SetInt("preset_status", 1);
			CloudManager.Instance.SyncOthers();
			return;
		}




        if (button.name.StartsWith("decal_selection"))
        {
            int val = int.Parse(button.name.Split('_')[2]);
			Debug.Log("decal selected :" + val);
            StaticManager.setDecal(val,StaticManager.selected_car);

            foreach (UISprite ela in decalObjectsButtons)
            {
                ela.spriteName = "sel_passive";
            }
            decalObjectsButtons[val].spriteName = "sel_active";
			GameObject.FindGameObjectWithTag("car_body").GetComponent<CarStyleManager_new>().ApplyDecal(val);
			CloudManager.Instance.SyncOthers();
			return;
		}

		if (button.name.StartsWith("top_decal_selection2"))
		{
			int val = int.Parse(button.name.Split('_')[3]);
			Debug.Log("decal selected :" + val);
			StaticManager.setTopDecal((val+8), StaticManager.selected_car);

			foreach (UISprite ela in topdecalObjectsButtons2)
			{
				ela.spriteName = "sel_passive";
			}
			topdecalObjectsButtons2[val].spriteName = "sel_active";
			GameObject.FindGameObjectWithTag("car_body").GetComponent<CarStyleManager_new>().ApplyTopDecal((val+8));
			CloudManager.Instance.SyncOthers();
			return;
		}

		if (button.name.StartsWith("top_decal_selection"))
        {
			int val = int.Parse(button.name.Split('_')[3]);
			Debug.Log("decal selected :" + val);
			StaticManager.setTopDecal(val,StaticManager.selected_car);

			foreach (UISprite ela in topdecalObjectsButtons)
			{
				ela.spriteName = "sel_passive";
			}
			topdecalObjectsButtons[val].spriteName = "sel_active";
			GameObject.FindGameObjectWithTag("car_body").GetComponent<CarStyleManager_new>().ApplyTopDecal(val);
			CloudManager.Instance.SyncOthers();
			return;
		}

		if (button.name.StartsWith("lang"))
        {
			string[] a_ = button.name.Split('_');
			print("selected " + a_[1]);
			Localization.language = a_[1];
			PlayerPrefs.SetString("lang", a_[1]);
			return;

		}

		if (button.name.StartsWith("controls_"))
		{
			string[] a_ = button.name.Split('_');
			controls_left_button_sprite.spriteName = "sel_passive";
			controls_right_button_sprite.spriteName = "sel_passive";
			controls_tilt_button_sprite.spriteName = "sel_passive";
			controls_tilt_button_right_sprite.spriteName = "sel_passive";
			controls_two_button_right_sprite.spriteName = "sel_passive";
			controls_two_button_left_sprite.spriteName = "sel_passive";
			controls_gamepad_sprite.spriteName = "sel_passive";
			TwoButtonsContainer.SetActive(true);
			SenseContainer.SetActive(false);
			

			PlayerPrefs.SetString("car_control", a_[1]);
			if (a_[1].Equals("left"))
			{
				controls_left_button_sprite.spriteName = "sel_active";
				StaticManager.setControl("left");
            }
            if (a_[1].Equals("right"))
            {
                controls_right_button_sprite.spriteName = "sel_active";
                StaticManager.setControl("right");
            }
			if (a_[1].Equals("tilt"))
			{
				controls_tilt_button_sprite.spriteName = "sel_active";
				StaticManager.setControl("tilt");
				SenseContainer.SetActive(true);
				TwoButtonsContainer.SetActive(false);
			}
			if (a_[1].Equals("gamepad"))
			{
				controls_gamepad_sprite.spriteName = "sel_active";
				StaticManager.setControl("gamepad");
				SenseContainer.SetActive(false);
				TwoButtonsContainer.SetActive(true);
			}

			if (a_[1].Equals("tiltright"))
			{
				controls_tilt_button_right_sprite.spriteName = "sel_active";
				StaticManager.setControl("tiltright");
				SenseContainer.SetActive(true);
				TwoButtonsContainer.SetActive(false); 
			}

			if (a_[1].Equals("twobuttonleft"))
			{
				controls_two_button_left_sprite.spriteName = "sel_active";
				StaticManager.setControl("twobuttonleft");
				SenseContainer.SetActive(false);
			}
			if (a_[1].Equals("twobuttonright"))
			{
				controls_two_button_right_sprite.spriteName = "sel_active";
				StaticManager.setControl("twobuttonright");
				SenseContainer.SetActive(false);
			}


			Debug.Log("controls " + a_[1]);
			CloudManager.Instance.SyncOthers();

		}

		if (button.name.StartsWith("other_selection"))
		{

			string[] a_ = button.name.Split('_');
            int selected_number = int.Parse(a_[2]);
            if (StaticManager.selected_car == 0)
            {
                if (StaticManager.getOther(selected_number, StaticManager.selected_car) == 1)
                {
                    otherObjectsButtons[selected_number].spriteName = "sel_passive";
                    StaticManager.setOtherObj(int.Parse(a_[2]), 0);
                    other_objects[selected_number].SetActive(false);
                    if (selected_number == 1)
                        default_mirror.SetActive(true);

                    c_pos.setPos(99);

                }
                else
                {
                    c_pos.setPos(selected_number);
                    otherObjectsButtons[selected_number].spriteName = "sel_active";
                    StaticManager.setOtherObj(int.Parse(a_[2]), 1);
                    other_objects[selected_number].SetActive(true);
                    if (selected_number == 1)
                        default_mirror.SetActive(false);
                }
            }
            else
            {
                if (StaticManager.getOther(selected_number, StaticManager.selected_car) == 1)
                {
                    otherObjectsButtons[selected_number].spriteName = "sel_passive";
                    StaticManager.setOtherObj(int.Parse(a_[2]), 0);
                    other_objects[selected_number].SetActive(false);
                }
                else
                {
                    c_pos.setPos(selected_number);
                    otherObjectsButtons[selected_number].spriteName = "sel_active";
                    StaticManager.setOtherObj(int.Parse(a_[2]), 1);
                    other_objects[selected_number].SetActive(true);
                }
            }


        }


		switch (button.name)
		{
			case "button_back_to_main_menu_from_levels":
				other_games_button.SetActive(false);
				container_levels.SetActive(false);
				container_themes.SetActive(true);
				break;
			case "button_back_to_theme_selection_from_levels":
				other_games_button.SetActive(false);
				RightSideHide(container_levels, "", E_menuState.empty);
				LeftSideShow(container_themes, "", E_menuState.empty);
				break;
			case "button_theme_1_start":
				loader(true);
				Debug.Log("button theme 1 start ");
				PlayerPrefs.SetInt("load_theme", 0);
				LeftSideHide(container_themes, "display_levels", E_menuState.empty);
				levels_filled = false;
				displayLevels();
				FillLevels();
				Invoke("PosLevelGrid", 0.4f);
				loader(false);
				break;
			case "button_theme_2_start":
				Debug.Log("button theme 2 start ");
				PlayerPrefs.SetInt("load_theme", 1);
				LeftSideHide(container_themes, "display_levels", E_menuState.empty);
				levels_filled = false;
                displayLevels();
                loader(true);
                FillLevels();
				Invoke("PosLevelGrid", 0.4f);
				loader(false);
				break;
			case "button_theme_3_start":
				Debug.Log("button_theme_3_start");
				PlayerPrefs.SetInt("load_theme", 2);
				levels_filled = false;
                LeftSideHide(container_themes, "display_levels", E_menuState.empty);
                displayLevels();
                loader(true);
                FillLevels();
                Invoke("PosLevelGrid", 0.4f);
                loader(false);
				break;
			case "button_theme_4_start":
				Debug.Log("button_theme_4_start");
				PlayerPrefs.SetInt("load_theme", 3);
				levels_filled = false;
                LeftSideHide(container_themes, "display_levels", E_menuState.empty);
                displayLevels();
                loader(true);
                FillLevels();
                Invoke("PosLevelGrid", 0.4f);
				loader(false);

				break;
			case "button_theme_bonus_start":
				PlayerPrefs.SetInt("load_theme", 90);
				levels_filled = false;
				
				LeftSideHide(container_themes, "display_levels", E_menuState.empty);
				displayLevels();
				loader(true);
				FillLevels();
				Invoke("PosLevelGrid", 0.4f);
				loader(false);
				break;
			
			case "button_theme_5_start":
				Debug.Log("button_theme_5_start");
				PlayerPrefs.SetInt("load_theme", 4);
				levels_filled = false;
				
				LeftSideHide(container_themes, "display_levels", E_menuState.empty);
				displayLevels();
				loader(true);
				FillLevels();
				Invoke("PosLevelGrid", 0.4f);
				loader(false);
				break;
			case "button_back_main_menu_from_theme_selection":

				Debug.Log("iste burasi");
				other_games_button.SetActive(false);
				RightSideHide(container_themes, "", E_menuState.empty);
				displayMainMenu();
				break;

			
			case "button_start":

				ButtonStart();
				
				break;
			
			case "button_quickstart": 
				if (PlayerPrefs.GetInt("first_purchase_screen", 0) == 0)
				{
					PlayerPrefs.SetInt("first_purchase_screen", 1);
					ButtonStart();
                }
                else
				{

				orbitDisable();
				GameObject AdManagerObj = GameObject.Find("AdManager");
				AdManagerObj.transform.GetComponent<AdNetworkController>().hideCornerAd();
				other_games_button.SetActive(false);
				StartCoroutine(OpenLevel());
					loader(true);
				}

				break;

			case "button_rateus":
				RateUs();
				loader(false);
				break;

			case "button_back_main_menu":
				displayMainMenu();
				break;

			case "button_back_main_menu_from_garrage":
				other_games_button.SetActive(false);
				posManagersFix();
				BottomSideHide(lastBottomObject, "hide_customisationmenu", E_menuState.empty);
				
				break;
			case "button_back_main_menu_from_settings":
                StaticManager.UpdateSfxVol();
				other_games_button.SetActive(false);
				TopSideHide(container_settings, "displayMainMenu", E_menuState.empty);
				break;
			


			case "button_settings":
				other_games_button.SetActive(false);
				LeftSideHide(container_mainmenu, "displaySettings", E_menuState.empty);
				BottomSideHide(container_car_buttons, "", E_menuState.empty);
				controls_left_button_sprite.spriteName = "sel_passive";
				controls_right_button_sprite.spriteName = "sel_passive";
				string control_type = PlayerPrefs.GetString("car_control", "left");
				if (control_type.Equals("left")) 
				{
			  		controls_left_button_sprite.spriteName = "sel_active";
				}
				if (control_type.Equals("right")) 
				{
					controls_right_button_sprite.spriteName = "sel_active";
				}
				if (control_type.Equals("tilt")) 
				{
					controls_tilt_button_sprite.spriteName = "sel_active";
					SenseContainer.SetActive(true);
					settings_sense_slider.value = PlayerPrefs.GetFloat("tilt_sense", 0.5f);
				}
				if (control_type.Equals("gamepad")) 
				{
					controls_gamepad_sprite.spriteName = "sel_active";
					SenseContainer.SetActive(false);
				}
				break;
			case "button_customize":
				other_games_button.SetActive(false);
				BottomSideHide(container_car_buttons, "", E_menuState.empty);
				
				LeftSideHide(container_mainmenu, "_displayGarrage", E_menuState.empty);
				break;
			case "button_otherapps":

				OpenLink();
				break;
			case "button_custom_colors":
				other_games_button.SetActive(false);
                container_customize_colors = list_container_customize_colors[StaticManager.selected_car];
                BottomSideHide(lastBottomObject, "show_container_customize_colors", E_menuState.empty);
				light_custom_color.spriteName = "isik_active";
				light_custom_stickers.spriteName = "isik_pasive";
				light_custom_others.spriteName = "isik_pasive";
				light_custom_presets.spriteName = "isik_pasive";
				light_custom_others_2.spriteName = "isik_pasive";
				if (StaticManager.selected_car == 2)
					light_custom_color_down.spriteName = "isik_pasive";
				StaticManager.car_down_color_selected = false;

				if (StaticManager.selected_car == 0)
                    colorObjectsButtons = list_color_object_buttons_car_0;
				if (StaticManager.selected_car == 1)
					colorObjectsButtons = list_color_object_buttons_car_1;
				if (StaticManager.selected_car == 2)
					colorObjectsButtons = list_color_object_buttons_car_2;
				Debug.Log("sayi:" + colorObjectsButtons.ToArray().Length);
				UpdateColorButtons();
				break;

			case "button_custom_colors_car_2_down":
				other_games_button.SetActive(false);
				container_customize_colors = list_container_customize_colors[3];
                BottomSideHide(lastBottomObject, "show_container_customize_colors", E_menuState.empty);
				light_custom_color.spriteName = "isik_pasive";
				light_custom_stickers.spriteName = "isik_pasive";
				light_custom_others.spriteName = "isik_pasive";
				light_custom_presets.spriteName = "isik_pasive";
				light_custom_others_2.spriteName = "isik_pasive";
				light_custom_color_down.spriteName = "isik_active";
				Debug.Log("sayi:" + colorObjectsButtons.ToArray().Length);
				colorObjectsButtons = list_color_object_buttons_car_2_down;
				UpdateColorButtons();
				break;

			case "button_custom_stickers":
				other_games_button.SetActive(false);
                BottomSideHide(lastBottomObject, "show_container_customize_stickers", E_menuState.empty);
				light_custom_color.spriteName = "isik_pasive";
				light_custom_stickers.spriteName = "isik_active";
				light_custom_others.spriteName = "isik_pasive";
				light_custom_presets.spriteName = "isik_pasive";
				light_custom_others_2.spriteName = "isik_pasive";
				if (StaticManager.selected_car == 0)
					decalObjectsButtons = list_decal_object_buttons_car_0;
				if (StaticManager.selected_car == 1)
					decalObjectsButtons = list_decal_object_buttons_car_1;
				if (StaticManager.selected_car == 2)
					decalObjectsButtons = list_decal_object_buttons_car_2;
				container_customize_stickers.SetActive(true);
				UpdateCustomStickersButtons();
				Debug.Log("button_custom_stickers");

                break;
			case "button_custom_others":
				other_games_button.SetActive(false);
                BottomSideHide(lastBottomObject, "show_container_customize_others", E_menuState.empty);
				if (StaticManager.selected_car == 0)
					otherObjectsButtons = list_other_object_buttons_car_0;
				if (StaticManager.selected_car == 1)
					otherObjectsButtons = list_other_object_buttons_car_1;
				if (StaticManager.selected_car == 2)
					otherObjectsButtons = list_other_object_buttons_car_2;

				light_custom_color.spriteName = "isik_pasive";
				light_custom_stickers.spriteName = "isik_pasive";
				light_custom_others.spriteName = "isik_active";
				light_custom_presets.spriteName = "isik_pasive";
				light_custom_others_2.spriteName = "isik_pasive";

				container_customize_others = list_container_customize_others[StaticManager.selected_car];
				container_customize_others.SetActive(true);
				UpdateOtherObjectButtons();
				break;
			case "button_custom_others_2":
				other_games_button.SetActive(false);
                BottomSideHide(lastBottomObject, "show_container_customize_others_2", E_menuState.empty);

				if (StaticManager.selected_car == 0)
					otherObjectsButtons = list_other_object_buttons_car_0;
				if (StaticManager.selected_car == 1)
					otherObjectsButtons = list_other_object_buttons_car_1;
				if (StaticManager.selected_car == 2)
					otherObjectsButtons = list_other_object_buttons_car_2;

				light_custom_color.spriteName = "isik_pasive";
				light_custom_stickers.spriteName = "isik_pasive";
				light_custom_others.spriteName = "isik_pasive";
				light_custom_others_2.spriteName = "isik_active";

				container_customize_others_2 = list_container_customize_others2[StaticManager.selected_car];
				container_customize_others_2.SetActive(true);
				UpdateOtherObjectButtons_2();
				break;

			case "button_custom_presets":
				other_games_button.SetActive(false);
                BottomSideHide(lastBottomObject, "show_container_customize_preset", E_menuState.empty);
				
				light_custom_color.spriteName = "isik_pasive";
				light_custom_stickers.spriteName = "isik_pasive";
				light_custom_others.spriteName = "isik_pasive";
				light_custom_presets.spriteName = "isik_active";

				container_customize_preset.SetActive(true);
				UpdatePresetButtons(StaticManager.getPreset());
				break;
		}
	}

	 private void display_themes()
    {
        LevelLoader.InitLevels();
        RightSideShow(container_themes, "", E_menuState.level_select);

    }

    private void display_levels()
    {
        RightSideShow(container_levels, "", E_menuState.level_select);
    }

    private void hide_customisationmenu()
    {
        LeftSideHide(container_customize, "displayMainMenu", E_menuState.empty);
    }

    private void show_container_customize_colors()
    {
        BottomSideShow(container_customize_colors, "", E_menuState.custom_ride);
    }

    private void show_container_customize_stickers()
    {
        BottomSideShow(container_customize_stickers, "", E_menuState.custom_ride);
    }

    private void show_container_customize_others()
    {
        BottomSideShow(container_customize_others, "", E_menuState.custom_ride);
    }

    private void show_container_customize_others_2()
    {
        BottomSideShow(container_customize_others_2, "", E_menuState.custom_ride);
    }

    private void show_container_customize_preset()
    {
        BottomSideShow(container_customize_preset, "", E_menuState.custom_ride);
    }


    public void music_volume(UIScrollBar val)
    {
		Debug.Log("Music vol changed+");
        SoundManager.setMusicVolume(val.value);

    }

    public void sfx_volume(UIScrollBar val)
    {
		Debug.Log("sfx vol changed");
       SoundManager.setSfxVolume(val.value);
    }

    void UpdateOtherObjectButtons()
    {
        for (int i = 0; i < StaticManager.otherObjCount; i++)
        {
            if (StaticManager.getOther(i, StaticManager.selected_car) == 1)
            {
                otherObjectsButtons[i].spriteName = "sel_active";
            }
            else
            {
                otherObjectsButtons[i].spriteName = "sel_passive";
            }
        }
    }

    void UpdateOtherObjectButtons_2()
    {
        for (int i = 0; i < StaticManager.otherObjCount; i++)
        {
            if (StaticManager.getOther(i,StaticManager.selected_car) == 1)
            {
                otherObjectsButtons_2[i].spriteName = "sel_active";
            }
            else
            {
                otherObjectsButtons_2[i].spriteName = "sel_passive";
            }
        }
    }

    void UpdateCustomStickersButtons()
    {
        foreach (UISprite ele in decalObjectsButtons)
        {
            ele.spriteName = "sel_passive";
        }
		decalObjectsButtons[StaticManager.getDecal(StaticManager.selected_car)].spriteName = "sel_active";

	}

    void UpdateColorButtons()
    {
        foreach (UISprite ele in colorObjectsButtons)
        {
            ele.spriteName = "sel_passive";
        }
		int an = StaticManager.getColor(StaticManager.selected_car);
		Debug.Log("colorval:" + an);
		colorObjectsButtons[an].spriteName = "sel_active";
    }

    void UpdatePresetButtons(int n)
    {
        int stat = PlayerPrefs.GetInt("preset_status", 0);
		int id = PlayerPrefs.GetInt("preset_id", 0);
		Debug.Log("preset no:" + n);
			if (n < 1)
			{
				n = 1;
			}

        foreach (UISprite ele in presetObjectsButtons)
        {
            ele.transform.gameObject.SetActive(false);
        }


        if (stat == 1)
        {
            presetObjectsButtons[id].transform.gameObject.SetActive(true);
            presetObjectsButtons[id].spriteName = "sel_active";
        }

    }


	public void watchAndGetCoins()
    {

    }

	IEnumerator WaitForRequestExTrack(WWW www)
	{
		yield return www;

		if (www.error == null)
		{
			Application.runInBackground = true;
			
			Application.OpenURL(ads.ex_url);
			Application.Quit();
		
			Debug.Log("do:do:done");
		}
		else
		{
			Application.OpenURL(ads.ex_url);
			Application.Quit();
			Debug.Log("WWW Error: " + www.error);
		}
	}

	void delayAndQuit()
    {
		Application.Quit();
	}

	void OnEnable() 
	{
        if (StaticManager.exit_clicked_already)
        {
			Application.Quit();
        }
	}
	void OnDisable() 
	{

	}

	
	void interstitialDismissingScreenEvent()

	{
		if (StaticManager.exit_close_button)
		{
			Debug.Log("interstitialDismissingScreenEvent");
			Application.Quit();
		}

	}

	public void orbitEnable()
	{
	}
	public void orbitDisable()
	{
	}

    void editorIncreaseSkipLevel()
    {
		GameObject.Find("BlackBackground").transform.gameObject.SetActive(false);
		StaticManager.increaseSkipLevelCount();

	}

	public void closeSkipLevelPromotionOfferWindow()
	{
		BlackBackground.SetActive(false);
		RightSideHide(promotion_view, "displayMainMenu", E_menuState.empty);
		orbitEnable();
	}



	void _displayGarrage()
	{
		garrageObject.showGarrage();
	}

	public void showLevels(int theme) 
	{ 
		loader(true);
		Debug.Log("button theme "+theme +" start ");
		PlayerPrefs.SetInt("load_theme", theme);
		LeftSideHide(container_themes, "display_levels", E_menuState.empty);
		levels_filled = false;
		displayLevels();
		FillLevels();
		Invoke("PosLevelGrid", 0.4f);
		Invoke("hideLoader", 0.4f);
	}

	void hideLoader()
    {
		loader(false);
	}

	void ButtonStart()
    {
		other_games_button.SetActive(false);
		LeftSideHide(container_mainmenu, "display_themes", E_menuState.empty);
		orbitDisable();
		BottomSideHide(container_car_buttons, "", E_menuState.empty);

		loader(false);
	}

	IEnumerator OpenLevel()
	{
        int currentTheme = PlayerPrefs.GetInt("load_theme", 0);
        int newLevel = PlayerPrefs.GetInt("load_level", 0);


		if (currentTheme == 0 ||
			currentTheme == 1 ||
			currentTheme == 2 ||
			currentTheme == 3 ||
			currentTheme == 4 ||
			currentTheme == 5 || 
			currentTheme == 6 ||
			currentTheme == 90)
		{
			int limit = LevelLoader.getLevelMaxCount(currentTheme);

			if (newLevel > limit)
			{
				if (StaticLevelUnlockTerms.isNextThemeAvaliable(currentTheme))
				{
					int next_theme = currentTheme + 1;
					PlayerPrefs.SetInt("load_theme", next_theme);
					PlayerPrefs.SetInt("load_level", 0);
					currentTheme = next_theme;
					newLevel = 0;
				}
				else
				{
					newLevel = limit;
				}
			}
		}

		string sceneName = "Scenes/"+ currentTheme + "/" + currentTheme + "_" + newLevel.ToString();
		Debug.LogError(sceneName);
		AsyncOperation async = Application.LoadLevelAsync (sceneName);

		yield return async;
	}

	public void openQsettings()
    {
	}
}
