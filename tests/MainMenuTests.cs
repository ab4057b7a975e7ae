/*
 * Exercises the main menu through the shell: theme and level selection, locked themes, rating,
 * quick start, Escape handling, car choice, the garage, settings, quality and menu music. Each
 * test reaches the menu through StartToMenu, clicks named UI objects and asserts on active
 * objects, component state and PlayerPrefs. Some tests call Restart and StartGame to see saved
 * choices come back on a new run over the same data.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
	/// <summary>
	/// Frames pass between key-down and key-up so the menu sees the press before the release.
	/// </summary>
	static void Back() => Run("key Escape", "frames 3", "keyup Escape", "frames 3");
	static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

	[Fact]
	public void AnOpenThemeListsItsLevelsAndAnOpenLevelButtonLoadsThatLevel()
	{
		StartToMenu();
		PlayerPrefs.SetInt("0_1", 1);
		Run("click button_start", "frames 5", "click button_theme_1_start", "frames 5");
		Assert.True(Active("container_levels"));
		// A level button is enabled only when its key is set; 0_2 stays disabled at half alpha,
		// and clicking it leaves the menu scene open.
		Assert.True(Find<UIButton>("0_1").enabled);
		Assert.False(Find<UIButton>("0_2").enabled);
		Assert.Equal(0.5f, Find<UISprite>("0_2").alpha);
		Run("click 0_2", "frames 20");
		Assert.Equal("anamenu", Scene);
		Run("click 0_1", "frames 20");
		Assert.Equal("0_1", Scene);
		// The default of -1 makes a missing load_theme key fail the check instead of reading as 0.
		Assert.Equal(0, PlayerPrefs.GetInt("load_theme", -1));
		Assert.Equal(1, PlayerPrefs.GetInt("load_level"));
	}

	[Fact]
	public void ALockedThemeShowsItsTermsUntilThePreviousThemesLastNeededLevelIsDone()
	{
		StartToMenu();
		Run("click button_start", "frames 5", "click button_theme_2_start", "frames 2");
		Assert.True(Active("locked_theme_panel"));
		Assert.False(Active("container_levels"));
		Assert.Equal("Theme 2", Find<UILabel>("theme_title").text);
		// Theme 2 shows its terms panel instead of its levels while it is locked.
		Assert.Equal("Finish 50 levels to unlock theme 2", Find<UILabel>("unlock_terms").text);
		Run("click button_close_terms");
		Assert.True(Active("locked_theme_panel"));
		// The close button is ignored until 7 s have passed, and this holds again each time the
		// panel reopens.
		Run("seconds 7", "click button_close_terms");
		Assert.False(Active("locked_theme_panel"));
		Run("click button_theme_2_start", "frames 2", "click button_close_terms");
		Assert.True(Active("locked_theme_panel"));
		Run("seconds 7", "click button_close_terms");
		Assert.False(Active("locked_theme_panel"));

		// 0_49 is theme 1's last needed level; once it is set, opening theme 2 writes 1_0 as open
		// and lists its levels.
		PlayerPrefs.SetInt("0_49", 1);
		Run("click button_theme_2_start", "frames 5");
		Assert.Equal(1, PlayerPrefs.GetInt("1_0"));
		Assert.True(Active("container_levels"));
		Assert.True(Find<UIButton>("1_0").enabled);
	}

	[Fact]
	public void RateUsSavesRatedOpensTheStoreAndTakesTheLockOffTheBonusTheme()
	{
		StartToMenu();
		PlayerPrefs.SetInt("90_0", 0);
		PlayerPrefs.SetInt("bonus_terms_shown", 1);
		// Leaving and re-entering theme selection makes it show locked_90 for the bonus theme
		// reset to 0.
		Run("click button_start", "frames 5", "click button_back_main_menu_from_theme_selection", "frames 5", "click button_start", "frames 5");
		Assert.True(Active("locked_90"));
		// Rate us saves rated, opens theme 90's first level and opens the store page through
		// OpenURL.
		Run("click button_back_main_menu_from_theme_selection", "frames 5", "click button_rateus");
		Assert.Equal(1, PlayerPrefs.GetInt("rated"));
		Assert.Equal(1, PlayerPrefs.GetInt("90_0"));
		Assert.Contains("OpenURL: market://details?id=", output.ToString());
		Run("click button_start", "frames 5");
		Assert.False(Active("locked_90"));

		// The rate popup's yes button closes the popup and opens the store page with the package
		// id.
		Run("send MainMenuUI MainMenuController showRateUs", "click rate_yes_button");
		Assert.False(Active("rate_us_view"));
		Assert.Contains("OpenURL: market://details?id=com.example.drivinggame", output.ToString());
	}

	[Fact]
	public void QuickStartFirstOpensTheThemesThenTheSavedLevel()
	{
		StartToMenu();
		// Before load_level is set, quick start shows theme selection and stays on the menu; once
		// it is 2, quick start loads 0_2.
		Run("click button_quickstart", "frames 5");
		Assert.True(Active("Theme_Selection"));
		Assert.Equal("anamenu", Scene);
		PlayerPrefs.SetInt("load_level", 2);
		Run("click button_back_main_menu_from_theme_selection", "frames 5", "click button_quickstart", "frames 20");
		Assert.Equal("0_2", Scene);
	}

	[Fact]
	public void QuickStartPastAThemesEndOpensTheNextThemeOrTheLastThemesLastLevel()
	{
		StartToMenu();
		PlayerPrefs.SetInt("first_purchase_screen", 1);
		// Level 69 loads 0_69. Level 70 rolls over to 1_0 and saves theme 1, level 0. Theme 90
		// level 25 lands on 90_19.
		PlayerPrefs.SetInt("load_level", 69);
		Run("click button_quickstart", "frames 20");
		Assert.Equal("0_69", Scene);
		PlayerPrefs.SetInt("load_level", 70);
		Run("load anamenu", "frames 20", "click button_quickstart", "frames 20");
		Assert.Equal("1_0", Scene);
		Assert.Equal(1, PlayerPrefs.GetInt("load_theme"));
		Assert.Equal(0, PlayerPrefs.GetInt("load_level"));

		PlayerPrefs.SetInt("load_theme", 90);
		PlayerPrefs.SetInt("load_level", 25);
		Run("load anamenu", "frames 20", "click button_quickstart", "frames 20");
		Assert.Equal("90_19", Scene);
	}

	[Fact]
	public void EscapeStepsBackFromSettingsLevelsAndGarageThenAsksToExitAndYesQuits()
	{
		StartToMenu();
		// Escape goes back from settings, the level list and the garage to the main menu. On the
		// main menu it opens the exit dialog, where no closes it and yes requests quit.
		Run("click button_settings", "frames 5");
		Back();
		Assert.False(Active("container_settings"));
		Assert.True(Active("container_mainmenu"));
		Run("click button_start", "frames 5", "click button_theme_1_start", "frames 5");
		Back();
		Assert.False(Active("container_levels"));
		Assert.True(Active("container_mainmenu"));
		Run("click button_customize", "frames 5");
		Back();
		Assert.True(Active("container_mainmenu"));
		Assert.True(Active("container_car_buttons"));
		Back();
		Assert.True(Active("exit_view"));
		Assert.False(Active("container_mainmenu"));
		Run("click exit_no_button", "frames 3");
		Assert.False(Active("exit_view"));
		Assert.True(Active("container_mainmenu"));
		Back();
		Run("click exit_yes_button");
		Assert.True(EngineHost.QuitRequested);
	}

	[Fact]
	public void NextAndPreviousShowAndSaveTheCarAndStopAtTheEnds()
	{
		StartToMenu();
		// Car indices run 0 to 6 and then 90. From 1, six more clicks reach 90 and disable next;
		// from 90, prev gives 6, and seven prev clicks stop at 0 with prev disabled.
		Run("click button_next_car");
		Assert.True(Active("vehicle_1"));
		Assert.False(Active("vehicle_hatchback"));
		Assert.Equal(1, PlayerPrefs.GetInt("selected_car"));
		for (int i = 0; i < 6; i++) Run("click button_next_car");
		Assert.Equal(90, PlayerPrefs.GetInt("selected_car"));
		Assert.True(Active("vehicle_90"));
		Assert.False(Find<UIButton>("button_next_car").enabled);
		Run("click button_prev_car");
		Assert.Equal(6, PlayerPrefs.GetInt("selected_car"));
		for (int i = 0; i < 7; i++) Run("click button_prev_car");
		Assert.Equal(0, PlayerPrefs.GetInt("selected_car"));
		Assert.True(Active("vehicle_hatchback"));
		Assert.False(Find<UIButton>("button_prev_car").enabled);
	}

	[Fact]
	public void TheGaragePaintsTheCarBodyAndSavesColourDecalTopDecalAndExtras()
	{
		StartToMenu();
		// A colour choice paints the tagged car body with carColors[1], saves 1 and marks its
		// sprite sel_active.
		Run("click button_customize", "frames 5", "click color_selection_1");
		Assert.True(Active("garage_car_0"));
		var body = GameObject.FindGameObjectWithTag("car_body");
		Assert.Equal(StaticManager.carColors[1], body.GetComponent<Renderer>().material.color);
		Assert.Equal(1, PlayerPrefs.GetInt("color"));
		Assert.Equal("sel_active", Find<UISprite>("color_selection_1").spriteName);
		Run("click 1", "click decal_selection_2", "click 2", "click top_decal_selection_4", "click 3", "click other_selection_2");
		Assert.True(Active("decal_2") && Active("top_decal_4") && Active("extra_2"));
		Assert.Equal(2, PlayerPrefs.GetInt("decal"));
		// Picking a decal also saves use_decal as 1.
		Assert.Equal(1, PlayerPrefs.GetInt("use_decal"));
		Assert.Equal(4, PlayerPrefs.GetInt("top_decal"));
		Assert.Equal(1, PlayerPrefs.GetInt("other_2"));
		// Clicking a chosen extra again turns it off and saves 0.
		Run("click other_selection_2");
		Assert.False(Active("extra_2"));
		Assert.Equal(0, PlayerPrefs.GetInt("other_2"));

		// After a restart the splash reaches the menu within 100 frames, and both the menu car and
		// the car in level 0_0 show colour 1 and decal 2.
		Restart();
		StartGame();
		Run("frames 100");
		foreach (string scene in new[] { "anamenu", "0_0" })
		{
			Assert.Equal(scene, Scene);
			body = GameObject.FindGameObjectWithTag("car_body");
			Assert.Equal(StaticManager.carColors[1], body.GetComponent<Renderer>().material.color);
			Assert.True(body.GetComponent<CarStyleManager_new>().decals[2].activeSelf);
			Run("load Scenes/0/0_0", "seconds 5");
		}
	}

	[Fact]
	public void AnotherCarsDecalIsSavedUnderItsOwnKeyAndShownAgainByItsStyle()
	{
		StartToMenu();
		// The second car's decal is saved under decal_1, and the plain decal key stays 0.
		Run("click button_next_car", "click button_customize", "frames 5", "click 1", "click decal_selection_3");
		Assert.Equal(3, PlayerPrefs.GetInt("decal_1"));
		Assert.Equal(0, PlayerPrefs.GetInt("decal"));
		// ApplyStyle shows only the newest decal, 5, and hides the earlier 3.
		Run("click decal_selection_5", "send Cars CarsStyleManager ApplyStyle");
		var body = GameObject.Find("vehicle_1").GetComponentsInChildren<CarStyleManager_new>()[0];
		Assert.True(body.decals[5].activeSelf);
		Assert.False(body.decals[3].activeSelf);
	}

	[Fact]
	public void SettingsSaveControlsTiltSenseVolumesAndLanguage()
	{
		StartToMenu();
		Run("click button_settings", "frames 5", "click controls_tilt");
		Assert.Equal("tilt", PlayerPrefs.GetString("car_control"));
		Assert.Equal("sel_active", Find<UISprite>("controls_tilt").spriteName);
		// Sense is stored as given (0.8) and copied to gyroSens. Music slider 1 stores 0.18 and
		// sets the menu music to 0.09, and sfx slider 0.25 gives the camera 0.045.
		Run("send settings_sense_slider ValueHook Set 0.8", "send settings_sound_vol_slider ValueHook Set 1", "send settings_sfx_vol_slider ValueHook Set 0.25");
		Assert.Equal(0.8f, PlayerPrefs.GetFloat("tilt_sense", 0));
		Assert.Equal(0.8f, StaticManager.gyroSens);
		Assert.Equal(0.18f, PlayerPrefs.GetFloat("music_vol", 0), 4);
		Assert.Equal(0.09f, Find<AudioSource>("MainMenuUI").volume, 4);
		Assert.Equal(0.045f, Find<AudioSource>("Main Camera").volume, 4);
		// The right wheel scheme hides the sense slider, and German is saved and applied to
		// Localization.
		Run("click controls_right", "click lang_de");
		Assert.Equal("right", PlayerPrefs.GetString("car_control"));
		Assert.False(Active("SenseContainer"));
		Assert.Equal("de", PlayerPrefs.GetString("lang"));
		Assert.Equal("de", Localization.language);
		// The quality popup label follows the language: "Hoch" in German, "High" in English.
		Run("click button_quality_settings");
		Assert.Equal("Hoch", GameObject.Find("popup_qmode").Child("label").GetComponent<UILabel>().text);
		Run("click button_close_quality", "click lang_en", "click button_quality_settings");
		Assert.Equal("High", GameObject.Find("popup_qmode").Child("label").GetComponent<UILabel>().text);
		Run("click button_close_quality", "click lang_de", "click button_back_main_menu_from_settings", "frames 20", "click button_start", "frames 20");
		// The bonus terms panel is forced active so its German text can be read.
		Find<MenuThemeButtonBonus>("button_theme_bonus_start").LockedThemePanel.SetActive(true);
		Assert.Equal("Beende die Level, um das Bonus-Thema freizuschalten", Find<UILabel>("bonus_terms").text);
	}

	[Fact]
	public void QualityApplySavesTheChoicesAndTheCarPatchesSwapMaterialAndShadows()
	{
		StartToMenu();
		var body = GameObject.FindGameObjectWithTag("car_body").GetComponent<Renderer>();
		Assert.Equal("hi_body_0", body.material.name);
		Run("click button_settings", "frames 5", "click button_quality_settings");
		// The apply button stays hidden until a quality option is changed.
		Assert.False(Active("button_apply_quality"));
		// Normal quality swaps the body to low_body_0 and turns off its shadow receiving; hi
		// quality restores both.
		Run("send popup_qmode ValueHook Set quality_normal", "send popup_aa ValueHook Set aa_4x", "send popup_vsync ValueHook Set disabled", "click button_apply_quality");
		Assert.Equal("quality_normal", PlayerPrefs.GetString("qsettings_qmode"));
		Assert.Equal("aa_4x", PlayerPrefs.GetString("qsettings_aa"));
		Assert.Equal("disabled", PlayerPrefs.GetString("qsettings_vsync"));
		Assert.Equal(4, QualitySettings.antiAliasing);
		Assert.Equal(0, QualitySettings.vSyncCount);
		Assert.Equal("low_body_0", body.material.name);
		Assert.False(body.receiveShadows);
		Run("send popup_qmode ValueHook Set quality_hi", "click button_apply_quality");
		Assert.Equal("hi_body_0", body.material.name);
		Assert.True(body.receiveShadows);
		Assert.Equal(ShadowQuality.All, QualitySettings.shadows);
		Run("send popup_vsync ValueHook Set enabled", "click button_apply_quality");
		Assert.Equal(1, QualitySettings.vSyncCount);
		// vSync is cleared outside the menu, and loading anamenu is expected to reapply the saved
		// value of 1.
		QualitySettings.vSyncCount = 0;
		Run("load anamenu", "frames 5");
		Assert.Equal(1, QualitySettings.vSyncCount);
	}

	[Fact]
	public void AMenuTrackIsSavedPlayedAndPlayedAgainAtTheNextStart()
	{
		StartToMenu();
		// Choosing track 1 saves menu_sound, swaps the active and passive sprites and plays that
		// clip. After a restart the same clip plays again.
		Run("click button_settings", "frames 5", "click button_menu_music_1");
		Assert.Equal(1, PlayerPrefs.GetInt("menu_sound"));
		Assert.Equal("sel_active", Find<UISprite>("button_menu_music_1").spriteName);
		Assert.Equal("sel_passive", Find<UISprite>("button_menu_music_0").spriteName);
		var music = Find<AudioSource>("MainMenuUI");
		Assert.True(music.isPlaying && music.clip.name == "menu_music_1");
		Restart();
		StartGame();
		Run("frames 100");
		music = Find<AudioSource>("MainMenuUI");
		Assert.True(music.isPlaying && music.clip.name == "menu_music_1");
	}
}
