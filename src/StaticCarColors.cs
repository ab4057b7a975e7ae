/*
 * Builds a fixed set of colour tables in public static lists, all filled by the static constructor
 * before any field is first read. Each list holds seven opaque colours, so an index from 0 to 6 is
 * in range for every one of them. The lists form three standalone tables, followed by main and
 * specular pairs with the suffixes 90 and 1 to 4. Nothing here chooses an entry, so callers pick
 * both the list and the index.
 */
using System.Collections.Generic;
using UnityEngine;

public static class StaticCarColors
{
	/// <summary>
	/// Index 3 is pure white (1, 1, 1) here, in texture_colors and in reflection_colors. Each list
	/// is a public mutable List, so any caller can replace entries for the rest of the session.
	/// Removing or inserting an entry shifts every later index.
	/// </summary>
	public static List<Color> paint_colors;
	public static List<Color> texture_colors;
	public static List<Color> reflection_colors;
	/// <summary>
	/// Main and specular tables are declared in pairs that share a suffix. Both lists of a pair
	/// have seven entries, so the same index is in range for both.
	/// </summary>
	public static List<Color> main_colors_90;
	public static List<Color> specular_colors_90;
	public static List<Color> main_colors_1;
	public static List<Color> specular_colors_1;
	public static List<Color> main_colors_2;
	public static List<Color> specular_colors_2;
	public static List<Color> main_colors_3;
	public static List<Color> specular_colors_3;
	public static List<Color> main_colors_4;
	public static List<Color> specular_colors_4;

	/// <summary>
	/// C# runs a static constructor once, before the first access to any static field. Every list
	/// is created here, so no field is null unless a caller reassigns it. Colour components are
	/// floats from 0 to 1, as Unity's Color expects, and every alpha is 1.
	/// </summary>
	static StaticCarColors()
	{
		paint_colors = new List<Color>();
		paint_colors.Add(new Color(0.9490196f, 0.76862746f, 0.015686275f, 1f));
		paint_colors.Add(new Color(0.7882353f, 0.03529412f, 0.03529412f, 1f));
		paint_colors.Add(new Color(0.24705882f, 0.85882354f, 0.46666667f, 1f));
		paint_colors.Add(new Color(1f, 1f, 1f, 1f));
		paint_colors.Add(new Color(1f, 0.32156864f, 0f, 1f));
		paint_colors.Add(new Color(0.08627451f, 0.8980392f, 0.38039216f, 1f));
		paint_colors.Add(new Color(0f, 0.60784316f, 1f, 1f));

		texture_colors = new List<Color>();
		texture_colors.Add(new Color(1f, 0.8901961f, 0f, 1f));
		texture_colors.Add(new Color(1f, 0.45490196f, 0.53333336f, 1f));
		texture_colors.Add(new Color(0.62352943f, 0.9647059f, 0.79607844f, 1f));
		texture_colors.Add(new Color(1f, 1f, 1f, 1f));
		texture_colors.Add(new Color(1f, 0.33333334f, 0f, 1f));
		texture_colors.Add(new Color(0f, 0.88235295f, 0.44705883f, 1f));
		texture_colors.Add(new Color(0.5058824f, 0.827451f, 1f, 1f));

		reflection_colors = new List<Color>();
		// Entries 2 to 6 match texture_colors value for value. This list differs only at indices 0
		// and 1, and entry 0 is black.
		reflection_colors.Add(new Color(0f, 0f, 0f, 1f));
		reflection_colors.Add(new Color(0.9098039f, 0f, 0f, 1f));
		reflection_colors.Add(new Color(0.62352943f, 0.9647059f, 0.79607844f, 1f));
		reflection_colors.Add(new Color(1f, 1f, 1f, 1f));
		reflection_colors.Add(new Color(1f, 0.33333334f, 0f, 1f));
		reflection_colors.Add(new Color(0f, 0.88235295f, 0.44705883f, 1f));
		reflection_colors.Add(new Color(0.5058824f, 0.827451f, 1f, 1f));

		main_colors_90 = new List<Color>();
		main_colors_90.Add(new Color(1f, 0.6f, 0f, 1f));
		main_colors_90.Add(new Color(0.73333335f, 0.003921569f, 0.003921569f, 1f));
		main_colors_90.Add(new Color(0f, 0.8352941f, 0.29803923f, 1f));
		main_colors_90.Add(new Color(0.8666667f, 0.8666667f, 0.8666667f, 1f));
		main_colors_90.Add(new Color(0.89411765f, 0.28627452f, 0f, 1f));
		main_colors_90.Add(new Color(0f, 0.88235295f, 0.31764707f, 1f));
		main_colors_90.Add(new Color(0f, 0.60784316f, 1f, 1f));

		// Indices 3 to 6 are all black (0, 0, 0), so only entries 0 to 2 carry a non-black value
		// in this table.
		specular_colors_90 = new List<Color>();
		specular_colors_90.Add(new Color(1f, 0.18431373f, 0f, 1f));
		specular_colors_90.Add(new Color(0.2901961f, 0f, 0f, 1f));
		specular_colors_90.Add(new Color(0.19607843f, 0f, 0f, 1f));
		specular_colors_90.Add(new Color(0f, 0f, 0f, 1f));
		specular_colors_90.Add(new Color(0f, 0f, 0f, 1f));
		specular_colors_90.Add(new Color(0f, 0f, 0f, 1f));
		specular_colors_90.Add(new Color(0f, 0f, 0f, 1f));

		main_colors_1 = new List<Color>();
		main_colors_1.Add(new Color(1f, 0.6f, 0f, 1f));
		main_colors_1.Add(new Color(0.7490196f, 0f, 0f, 1f));
		main_colors_1.Add(new Color(0.24705882f, 0.85882354f, 0.46666667f, 1f));
		main_colors_1.Add(new Color(0.9411765f, 0.9411765f, 0.9411765f, 1f));
		main_colors_1.Add(new Color(0.8862745f, 0.28235295f, 0f, 1f));
		main_colors_1.Add(new Color(0.007843138f, 0.69803923f, 0.09803922f, 1f));
		main_colors_1.Add(new Color(0f, 0.60784316f, 1f, 1f));

		specular_colors_1 = new List<Color>();
		specular_colors_1.Add(new Color(1f, 0.8901961f, 0f, 1f));
		specular_colors_1.Add(new Color(0.13725491f, 0.003921569f, 0.003921569f, 1f));
		specular_colors_1.Add(new Color(0.050980393f, 0.09411765f, 0.07450981f, 1f));
		specular_colors_1.Add(new Color(1f, 1f, 1f, 1f));
		specular_colors_1.Add(new Color(0.03529412f, 0f, 0f, 1f));
		specular_colors_1.Add(new Color(0f, 0f, 0f, 1f));
		specular_colors_1.Add(new Color(0f, 0f, 0f, 1f));

		// Tables 2, 3 and 4 hold the same seven main colours, and their specular lists below are
		// likewise identical. They are still separate List instances, so editing one leaves the
		// others unchanged, and each must be edited on its own.
		main_colors_2 = new List<Color>();
		main_colors_2.Add(new Color(1f, 0.6f, 0f, 1f));
		main_colors_2.Add(new Color(0.73333335f, 0.003921569f, 0.003921569f, 1f));
		main_colors_2.Add(new Color(0.85882354f, 0.3529412f, 0.42352942f, 1f));
		main_colors_2.Add(new Color(0.8235294f, 0.8235294f, 0.8235294f, 1f));
		main_colors_2.Add(new Color(0.8352941f, 0.28627452f, 0.023529412f, 1f));
		main_colors_2.Add(new Color(0f, 0.827451f, 0.29803923f, 1f));
		main_colors_2.Add(new Color(0f, 0.60784316f, 1f, 1f));

		specular_colors_2 = new List<Color>();
		// Entries 1, 4, 5 and 6 are the same grey, with 0.078 in every channel. Only entries 0, 2
		// and 3 differ from it.
		specular_colors_2.Add(new Color(1f, 0.8901961f, 0f, 1f));
		specular_colors_2.Add(new Color(0.078431375f, 0.078431375f, 0.078431375f, 1f));
		specular_colors_2.Add(new Color(0.16078432f, 0.14901961f, 0.14901961f, 1f));
		specular_colors_2.Add(new Color(1f, 1f, 1f, 1f));
		specular_colors_2.Add(new Color(0.078431375f, 0.078431375f, 0.078431375f, 1f));
		specular_colors_2.Add(new Color(0.078431375f, 0.078431375f, 0.078431375f, 1f));
		specular_colors_2.Add(new Color(0.078431375f, 0.078431375f, 0.078431375f, 1f));

		main_colors_3 = new List<Color>();
		main_colors_3.Add(new Color(1f, 0.6f, 0f, 1f));
		main_colors_3.Add(new Color(0.73333335f, 0.003921569f, 0.003921569f, 1f));
		main_colors_3.Add(new Color(0.85882354f, 0.3529412f, 0.42352942f, 1f));
		main_colors_3.Add(new Color(0.8235294f, 0.8235294f, 0.8235294f, 1f));
		main_colors_3.Add(new Color(0.8352941f, 0.28627452f, 0.023529412f, 1f));
		main_colors_3.Add(new Color(0f, 0.827451f, 0.29803923f, 1f));
		main_colors_3.Add(new Color(0f, 0.60784316f, 1f, 1f));

		specular_colors_3 = new List<Color>();
		specular_colors_3.Add(new Color(1f, 0.8901961f, 0f, 1f));
		specular_colors_3.Add(new Color(0.078431375f, 0.078431375f, 0.078431375f, 1f));
		specular_colors_3.Add(new Color(0.16078432f, 0.14901961f, 0.14901961f, 1f));
		specular_colors_3.Add(new Color(1f, 1f, 1f, 1f));
		specular_colors_3.Add(new Color(0.078431375f, 0.078431375f, 0.078431375f, 1f));
		specular_colors_3.Add(new Color(0.078431375f, 0.078431375f, 0.078431375f, 1f));
		specular_colors_3.Add(new Color(0.078431375f, 0.078431375f, 0.078431375f, 1f));

		main_colors_4 = new List<Color>();
		main_colors_4.Add(new Color(1f, 0.6f, 0f, 1f));
		main_colors_4.Add(new Color(0.73333335f, 0.003921569f, 0.003921569f, 1f));
		main_colors_4.Add(new Color(0.85882354f, 0.3529412f, 0.42352942f, 1f));
		main_colors_4.Add(new Color(0.8235294f, 0.8235294f, 0.8235294f, 1f));
		main_colors_4.Add(new Color(0.8352941f, 0.28627452f, 0.023529412f, 1f));
		main_colors_4.Add(new Color(0f, 0.827451f, 0.29803923f, 1f));
		main_colors_4.Add(new Color(0f, 0.60784316f, 1f, 1f));

		specular_colors_4 = new List<Color>();
		specular_colors_4.Add(new Color(1f, 0.8901961f, 0f, 1f));
		specular_colors_4.Add(new Color(0.078431375f, 0.078431375f, 0.078431375f, 1f));
		specular_colors_4.Add(new Color(0.16078432f, 0.14901961f, 0.14901961f, 1f));
		specular_colors_4.Add(new Color(1f, 1f, 1f, 1f));
		specular_colors_4.Add(new Color(0.078431375f, 0.078431375f, 0.078431375f, 1f));
		specular_colors_4.Add(new Color(0.078431375f, 0.078431375f, 0.078431375f, 1f));
		specular_colors_4.Add(new Color(0.078431375f, 0.078431375f, 0.078431375f, 1f));
	}
}
