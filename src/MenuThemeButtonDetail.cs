/*
 * Theme button of the main menu. On enable it shows completed over total level counts from
 * LevelLoader and hides the lock if the theme's key "<themeId>_0" is set. StartTheme checks that
 * key again and can unlock themes 1 to 6 from progress in the previous theme. It then opens the
 * levels, or shows the locked panel with the unlock terms.
 */
using UnityEngine;

public class MenuThemeButtonDetail : MonoBehaviour
{
	public int themeId;

	public UILabel completedText;

	public UILabel totalLevelText;

	public float level_total;

	public float level_completed;

	public int percentVal;

	public GameObject lock_sprite;

	public BoxCollider bc;

	public UIButton button_component;

	public ThemeUnlockTipsContainer tuc;

	public MainMenuController mmc;

	public GameObject LockedThemePanel;

	public bool locked = true;

	private void OnEnable()
	{
		LevelLoader.InitLevels();
		level_total = LevelLoader.getLevelCount(themeId);
		level_completed = LevelLoader.getUnlockedLevelCount(themeId);
		// Both counts are floats, so this is not integer division: 7 of 40 levels gives 17.5,
		// which floors to 17.
		percentVal = Mathf.FloorToInt(level_completed / level_total * 100f);
		totalLevelText.text = level_completed.ToString() + " / " + level_total.ToString();
		if (PlayerPrefs.GetInt(themeId.ToString() + "_0", 0) == 1)
		{
			locked = false;
		}
		if (!locked)
		{
			lock_sprite.SetActive(false);
		}
	}

	public void StartTheme()
	{
		if (PlayerPrefs.GetInt(themeId.ToString() + "_0", 0) == 1)
		{
			locked = false;
		}
		if (locked)
		{
			// Each rule unlocks theme N when the last level of theme N-1 is set ("0_49" for theme
			// 1, "<N-1>_39" for later themes) and "<N>_0" is not. It stores "<N>_0" so the unlock
			// persists.
			if (themeId == 1 && PlayerPrefs.GetInt("0_49", 0) == 1 && PlayerPrefs.GetInt("1_0", 0) == 0)
			{
				PlayerPrefs.SetInt("1_0", 1);
				Debug.Log("Tema 2 Unlocked Fixed !");
				locked = false;
			}
			if (themeId == 2 && PlayerPrefs.GetInt("1_39", 0) == 1 && PlayerPrefs.GetInt("2_0", 0) == 0)
			{
				PlayerPrefs.SetInt("2_0", 1);
				Debug.Log("Tema 3 Unlocked Fixed !");
				locked = false;
			}
			if (themeId == 3 && PlayerPrefs.GetInt("2_39", 0) == 1 && PlayerPrefs.GetInt("3_0", 0) == 0)
			{
				PlayerPrefs.SetInt("3_0", 1);
				Debug.Log("Tema 4 Unlocked Fixed !");
				locked = false;
			}
			if (themeId == 4 && PlayerPrefs.GetInt("3_39", 0) == 1 && PlayerPrefs.GetInt("4_0", 0) == 0)
			{
				PlayerPrefs.SetInt("4_0", 1);
				Debug.Log("Tema 5 Unlocked Fixed !");
				locked = false;
			}
			if (themeId == 5 && PlayerPrefs.GetInt("4_39", 0) == 1 && PlayerPrefs.GetInt("5_0", 0) == 0)
			{
				PlayerPrefs.SetInt("5_0", 1);
				Debug.Log("Tema 6 Unlocked Fixed !");
				locked = false;
			}
			if (themeId == 6 && PlayerPrefs.GetInt("5_39", 0) == 1 && PlayerPrefs.GetInt("6_0", 0) == 0)
			{
				PlayerPrefs.SetInt("6_0", 1);
				Debug.Log("Tema 7 Unlocked Fixed !");
				locked = false;
			}
		}
		if (locked)
		{
			LockedThemePanel.SetActive(true);
			tuc.ShowUnlockTerms(themeId);
		}
		else
		{
			mmc.showLevels(themeId);
		}
	}

	private int GetTermLevelCount(int _theme_id)
	{
		return 19;
	}
}
