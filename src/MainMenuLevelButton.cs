/*
 * Handles a main-menu level button. A click reads the level coordinates from the object's own name
 * ("theme_level") and stores them in PlayerPrefs. It then shows the menu loader and starts a
 * coroutine that reads the coordinates back to load the scene asynchronously. setStatus dims a
 * locked button.
 */
using System;
using System.Collections;
using UnityEngine;

public class MainMenuLevelButton : MonoBehaviour
{
	public UILabel label;

	public UISprite sprite;

	public MainMenuController menu;

	private IEnumerator LevelLoad()
	{
		int themeID = PlayerPrefs.GetInt("load_theme", 0);
		int levelID = PlayerPrefs.GetInt("load_level", 0);
		// The scene path is built from the stored keys, so theme 2, level 5 loads "Scenes/2/2_5".
		AsyncOperation async = Application.LoadLevelAsync("Scenes/" + themeID.ToString() + "/" + themeID.ToString() + "_" + levelID.ToString());
		yield return async;
		Debug.Log("Loading complete");
	}

	public void clicked()
	{
		GameObject.Find("AdManager").transform.GetComponent<AdNetworkController>().hideCornerAd();
		PlayerPrefs.SetString("last_played_level", transform.name);
		// A name without an underscore ends here, but only after last_played_level has already
		// been saved.
		if (!transform.name.Contains("_"))
		{
			return;
		}
		String[] parts = transform.name.Split('_');
		PlayerPrefs.SetInt("load_theme", Int32.Parse(parts[0]));
		PlayerPrefs.SetInt("load_level", Int32.Parse(parts[1]));
		int themeID = Int32.Parse(parts[0]);
		PlayerPrefs.SetInt("load_level_" + themeID.ToString(), Int32.Parse(parts[1]));
		menu.loader(true);
		StaticManager.game_restarted = false;
		StaticManager.enableAntiAlising();
		StartCoroutine(LevelLoad());
	}

	public void setStatus(bool s)
	{
		if (!s)
		{
			GetComponent<UIButton>().enabled = false;
			sprite.alpha = 0.5f;
		}
		else
		{
			sprite.alpha = 1f;
		}
	}
}
