// Stand-in for NGUI (Tasharen's UI library): Localization, reading Resources/Localization.txt in NGUI's CSV layout
// (a header line of language codes "KEY,en,tr,...", then one line per key; values may be quoted). Not NGUI's code.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class Localization
{
	static string[] languages;                    // the header's columns after KEY
	static Dictionary<string, string[]> values;   // null until the file has been read
	static int column;

	static string current = "en";

	// The language last set; a code that is not in the header reads the first column (en, English).
	public static string language
	{
		get { return current; }
		set { current = value; column = Load() ? System.Math.Max(0, System.Array.IndexOf(languages, value)) : 0; }
	}

	// The text of the key in the current language (English when that one is empty); a missing key gives the key.
	public static string Get(string key)
	{
		string[] v;
		if (key == null || !Load() || !values.TryGetValue(key, out v))
			return key;
		if (column < v.Length && v[column].Length > 0)
			return v[column];
		return v.Length > 0 ? v[0] : key;
	}

	public static string Format(string key, params object[] args)
	{
		return string.Format(Get(key), args);
	}

	// Reads the file once; false while it cannot be found.
	static bool Load()
	{
		if (values != null)
			return true;
		TextAsset asset = Resources.Load<TextAsset>("Localization");
		if (asset == null)
			return false;
		languages = new string[0];
		values = new Dictionary<string, string[]>();
		bool header = true;
		foreach (string line in asset.text.Split('\n'))
		{
			List<string> cells = SplitCsv(line.TrimEnd('\r'));
			if (cells.Count == 0 || cells[0].Length == 0)
				continue;
			string[] rest = cells.GetRange(1, cells.Count - 1).ToArray();
			if (header)
				languages = rest;
			else
				values[cells[0]] = rest;
			header = false;
		}
		return true;
	}

	// One CSV line: cells split at commas; a quoted cell may hold commas and doubled quotes.
	static List<string> SplitCsv(string line)
	{
		List<string> cells = new List<string>();
		StringBuilder cell = new StringBuilder();
		bool quoted = false;
		for (int i = 0; i < line.Length; i++)
		{
			char c = line[i];
			if (quoted)
			{
				if (c != '"')
					cell.Append(c);
				else if (i + 1 < line.Length && line[i + 1] == '"')
					cell.Append(line[++i]);
				else
					quoted = false;
			}
			else if (c == '"')
				quoted = true;
			else if (c == ',')
			{
				cells.Add(cell.ToString());
				cell.Clear();
			}
			else
				cell.Append(c);
		}
		if (line.Length > 0)
			cells.Add(cell.ToString());
		return cells;
	}
}
