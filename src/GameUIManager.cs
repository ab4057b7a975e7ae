using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// In-level HUD on "GameUI": loader, result pages, camera labels, skip count and the settings sliders.
/// </summary>
public class GameUIManager : MonoBehaviour {
	public UILabel cameraLabel;
	public UILabel cam_selection_button_text;
	public UILabel skip_label;
	public GameObject level_label;
	public GameObject camera_focus_curtain;
	public GameObject container_loader;
	public GameObject success_page;
	public GameObject fail_page;
	public GameObject all_levels_finished_page;
	public bl_CameraOrbit orbitcam;
	public List<GameObject> top_buttons = new List<GameObject>();
	public List<GameObject> ui_objects = new List<GameObject>();
	public UISlider settings_sfx_vol_slider;
	public UISlider settings_sound_vol_slider;

	public void loader(bool status)
	{
		if (status == true )
			container_loader.SetActive(true);
		else
			container_loader.SetActive(false);
	}

	public void ShowSuccessPage()
	{
		success_page.SetActive(true);
	}

	public void ShowFailPage()
	{
		fail_page.SetActive(true);
	}

	public void ShowAllLevelsFinished()
	{
		all_levels_finished_page.SetActive(true);
	}

	public void resetOrbitCam()
	{
		orbitcam.enabled = false;
	}

	// Moves the top buttons down by the banner's height h.
	public void adLoadedRepositionButtons(float h)
	{
		foreach (GameObject b in top_buttons)
			b.transform.localPosition = new Vector3(b.transform.localPosition.x, b.transform.localPosition.y - h, b.transform.localPosition.z);
	}

	public void SkipSq()
	{
		skip_label.text = PlayerPrefs.GetInt("sright", 0).ToString();
	}

	// The success page's "next": LevelLoader moves load_theme and load_level on, then the level
	// loads as MainMenuLevelButton loads it. After the last theme LoadNextLevel loads the menu
	// itself and leaves both as they were.
	public void next()
	{
		int theme = PlayerPrefs.GetInt("load_theme", 0);
		int level = PlayerPrefs.GetInt("load_level", 0);
		LevelLoader.LoadNextLevel();
		if (theme != PlayerPrefs.GetInt("load_theme", 0) || level != PlayerPrefs.GetInt("load_level", 0))
		{
			theme = PlayerPrefs.GetInt("load_theme", 0);
			Application.LoadLevelAsync("Scenes/" + theme + "/" + theme + "_" + PlayerPrefs.GetInt("load_level", 0));
		}
	}

	// The HUD's "skip": spends a skip right and goes on as next does; with none it does not skip.
	public void skip()
	{
		if (PlayerPrefs.GetInt("sright", 0) > 0)
		{
			LevelLoader.DecreaseSkip();
			next();
		}
	}

	public void hideUIObjects()
	{
		foreach (GameObject g in ui_objects)
			g.SetActive(false);
	}

	public void displayUIObjects()
	{
		foreach (GameObject g in ui_objects)
			g.SetActive(true);
	}
}
