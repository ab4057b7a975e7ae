/*
 * Holds level counts and theme unlock thresholds as static ints set by the static constructor, and
 * uses them to record theme unlocks in PlayerPrefs. TestAndUnlockTheme compares the level reached
 * in one theme with the threshold of the next theme. When the threshold is met, it stores a flag
 * under a key of the form "n_0". getUnlockLimitTheme reads the same thresholds by theme number.
 */
using System.Collections.Generic;
using UnityEngine;

public static class StaticLevelUnlockTerms
{
	public static int level_bonus_count;

	public static int level_1;

	public static int level_2;

	public static int level_3;

	public static int level_4;

	public static int level_5;

	public static int level_6;

	public static int total_count_level_0;

	public static int total_count_level_1;

	public static int total_count_level_2;

	public static int total_count_level_3;

	public static int total_count_level_4;

	public static int total_count_level_5;

	public static int total_count_level_6;

	public static int total_count_level_90;

	public static int lastTheme;

	public static int theme_1_unlock_level_count_min;

	public static int theme_2_unlock_level_count_min;

	public static int theme_3_unlock_level_count_min;

	public static int theme_4_unlock_level_count_min;

	public static int theme_5_unlock_level_count_min;

	public static int theme_6_unlock_level_count_min;

	public static Dictionary<int, string> theme_car_preset;

	/// <summary>
	/// Themes 1 to 6 map to their own thresholds. Any other id, including 0, 7 or 90, falls through
	/// and returns 0.
	/// </summary>
	public static int getUnlockLimitTheme(int id_theme)
	{
		if (id_theme == 1)
		{
			return theme_1_unlock_level_count_min;
		}
		if (id_theme == 2)
		{
			return theme_2_unlock_level_count_min;
		}
		if (id_theme == 3)
		{
			return theme_3_unlock_level_count_min;
		}
		if (id_theme == 4)
		{
			return theme_4_unlock_level_count_min;
		}
		if (id_theme == 5)
		{
			return theme_5_unlock_level_count_min;
		}
		if (id_theme == 6)
		{
			return theme_6_unlock_level_count_min;
		}
		return 0;
	}

	/// <summary>
	/// Returns true for ids 0 to 5 and false for 6 and any other value, such as 90 or a negative
	/// id. This lines up with TestAndUnlockTheme, which only has branches for current themes 0 to
	/// 5.
	/// </summary>
	public static bool isNextThemeAvaliable(int themeId)
	{
		if (themeId == 0)
		{
			return true;
		}
		if (themeId == 1)
		{
			return true;
		}
		if (themeId == 2)
		{
			return true;
		}
		if (themeId == 3)
		{
			return true;
		}
		if (themeId == 4)
		{
			return true;
		}
		if (themeId == 5)
		{
			return true;
		}
		if (themeId == 6)
		{
			return false;
		}
		return false;
	}

	/// <summary>
	/// Theme n unlocks theme n+1, and current_theme can match at most one branch, so a call sets at
	/// most one flag. For example, theme 0 at level 50 meets the threshold of 50 and sets "1_0" to
	/// 1, while level 49 changes nothing. Because of the GetInt check, a key that is already 1 is
	/// left alone and its message is not logged again.
	/// </summary>
	public static void TestAndUnlockTheme(int current_theme, int current_level)
	{
		if (current_theme == 0 && current_level >= theme_1_unlock_level_count_min && PlayerPrefs.GetInt("1_0", 0) == 0)
		{
			PlayerPrefs.SetInt("1_0", 1);
			Debug.Log("Unlocked theme 1");
		}
		if (current_theme == 1 && current_level >= theme_2_unlock_level_count_min && PlayerPrefs.GetInt("2_0", 0) == 0)
		{
			PlayerPrefs.SetInt("2_0", 1);
			Debug.Log("Unlocked theme 2");
		}
		if (current_theme == 2 && current_level >= theme_3_unlock_level_count_min && PlayerPrefs.GetInt("3_0", 0) == 0)
		{
			PlayerPrefs.SetInt("3_0", 1);
			Debug.Log("Unlocked theme 3");
		}
		if (current_theme == 3 && current_level >= theme_4_unlock_level_count_min && PlayerPrefs.GetInt("4_0", 0) == 0)
		{
			PlayerPrefs.SetInt("4_0", 1);
			Debug.Log("Unlocked theme 4");
		}
		if (current_theme == 4 && current_level >= theme_5_unlock_level_count_min && PlayerPrefs.GetInt("5_0", 0) == 0)
		{
			PlayerPrefs.SetInt("5_0", 1);
			Debug.Log("Unlocked theme 5");
		}
		if (current_theme == 5 && current_level >= theme_6_unlock_level_count_min && PlayerPrefs.GetInt("6_0", 0) == 0)
		{
			PlayerPrefs.SetInt("6_0", 1);
			Debug.Log("Unlocked theme 6");
		}
	}

	/// <summary>
	/// theme_car_preset holds keys 0 to 6 and 90 only. Reading any other key through the indexer
	/// throws KeyNotFoundException, and a repeated Add here would throw ArgumentException.
	/// </summary>
	static StaticLevelUnlockTerms()
	{
		level_bonus_count = 50;
		level_1 = 100;
		level_2 = 52;
		level_3 = 50;
		level_4 = 50;
		level_5 = 50;
		level_6 = 50;
		total_count_level_0 = 70;
		total_count_level_1 = 50;
		total_count_level_2 = 50;
		total_count_level_3 = 50;
		total_count_level_4 = 50;
		total_count_level_5 = 50;
		total_count_level_6 = 50;
		total_count_level_90 = 20;
		lastTheme = 2;
		theme_1_unlock_level_count_min = 50;
		theme_2_unlock_level_count_min = 40;
		theme_3_unlock_level_count_min = 40;
		theme_4_unlock_level_count_min = 40;
		theme_5_unlock_level_count_min = 40;
		theme_6_unlock_level_count_min = 40;
		theme_car_preset = new Dictionary<int, string>();
		theme_car_preset.Add(0, "game_truck_coop");
		theme_car_preset.Add(1, "game_truck_2");
		theme_car_preset.Add(2, "game_truck_3");
		theme_car_preset.Add(3, "game_truck_4");
		theme_car_preset.Add(4, "game_truck_5");
		theme_car_preset.Add(5, "game_truck_6");
		theme_car_preset.Add(6, "game_truck_7");
		theme_car_preset.Add(90, "game_truck_bonus");
	}
}
