/*
 * Holds static values shared program-wide, surviving Unity scene loads.
 */
using UnityEngine;

public static class LevelTesterStatic
{

	public static string theme;
	public static string level;
	public static bool testermode = false;
	public static string level_for_test = "";
}
