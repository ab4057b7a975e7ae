/*
 * Controls the bonus theme button. Test sets the lock icon from PlayerPrefs: a stored "90_0" or
 * "rated" flag clears the lock, and a locked theme shows its lock only once bonus_terms_shown is
 * set. Unlock shows donbaba and the loader. Two seconds later _Unlock and _doIT both run, which
 * clears the lock, hides the loader and opens the theme's levels.
 */
using UnityEngine;

public class MenuThemeButtonBonus : MonoBehaviour
{
	public GameObject donbaba;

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

	public GameObject tipMessage;

	public bool locked = true;

	private void OnEnable()
	{
		Debug.Log("Start " + themeId.ToString());
		Test();
	}

	public void Unlock()
	{
		donbaba.SetActive(true);
		mmc.loader(true);
		Invoke("_Unlock", 2f);
		Invoke("_doIT", 2f);
	}

	public void _doIT()
	{
		donbaba.SetActive(false);
		mmc.loader(false);
		StartTheme();
	}

	public void Lock()
	{
		locked = true;
		Test();
	}

	public void _Unlock()
	{
		locked = false;
		Test();
	}

	public void hideTermsPanel()
	{
		LockedThemePanel.SetActive(false);
	}

	public void tip_message()
	{
		if (PlayerPrefs.GetInt("bonus_theme_tip_display", 0) == 1)
		{
			tipMessage.SetActive(true);
		}
		else
		{
			tipMessage.SetActive(false);
		}
	}

	/// <summary>
	/// "90_0" is checked first and returns early, so once the theme has been started no tip message
	/// is scheduled.
	/// </summary>
	private void Test()
	{
		if (PlayerPrefs.GetInt("90_0", 0) == 1)
		{
			lock_sprite.SetActive(false);
			locked = false;
			return;
		}
		if (PlayerPrefs.HasKey("bonus_theme_tip_display"))
		{
			Invoke("tip_message", 0.5f);
		}
		if (PlayerPrefs.GetInt("rated", 0) == 1)
		{
			locked = false;
		}
		if (locked)
		{
			if (PlayerPrefs.GetInt("bonus_terms_shown", 0) == 0)
			{
				lock_sprite.SetActive(false);
			}
			else
			{
				lock_sprite.SetActive(true);
			}
		}
		else
		{
			lock_sprite.SetActive(false);
		}
	}

	public void StartTheme()
	{
		// Once "90_0" is stored, every later Test returns unlocked straight away.
		PlayerPrefs.SetInt("90_0", 1);
		if (!PlayerPrefs.HasKey("bonus_theme_tip_display"))
		{
			PlayerPrefs.SetInt("bonus_theme_tip_display", 1);
		}
		// Because locked is cleared here, the levels branch runs, and a tip flag first stored as 1
		// in this call is reset to 0 right after.
		locked = false;
		if (locked)
		{
			LockedThemePanel.SetActive(true);
		}
		else
		{
			mmc.showLevels(themeId);
			if (PlayerPrefs.HasKey("bonus_theme_tip_display"))
			{
				PlayerPrefs.SetInt("bonus_theme_tip_display", 0);
				Debug.Log("bonus_theme_tip_display 0");
			}
		}
	}
}
