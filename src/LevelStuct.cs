/*
 * Keeps a catalogue of levels grouped into six themes (numbers 0 to 4 and 90), each holding a list
 * of level entries, and stores it as LevelStruct.xml one folder above Application.dataPath using
 * XmlSerializer. Save writes the current instance to that file, while Load reads the file into a
 * new instance and returns it instead of filling the one it is called on. getLevelCount turns a
 * theme number into the size of that theme's list.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.IO;
using System.Collections.Generic;
using System.Xml;

[XmlRoot("LevelStuct")]
public class LevelStuct
{
	/// <summary>
	/// Only Load assigns this, and Save builds its own path.
	/// </summary>
	static string path;
	[XmlElement("theme_0")]
	public ThemeListItem theme_0 = new ThemeListItem();
	[XmlElement("theme_1")]
	public ThemeListItem theme_1 = new ThemeListItem();
	[XmlElement("theme_2")]
	public ThemeListItem theme_2 = new ThemeListItem();
	[XmlElement("theme_3")]
	public ThemeListItem theme_3 = new ThemeListItem();
	[XmlElement("theme_4")]
	public ThemeListItem theme_4 = new ThemeListItem();
	[XmlElement("theme_90")]
	public ThemeListItem theme_90 = new ThemeListItem();



	public class LevelListItem
	{
		[XmlAttribute("levelNumber")]
		public int levelNumber;
		[XmlAttribute("themeNumber")]
		public int themeNumber;
		[XmlAttribute("levelName")]
		public string levelName;
	}

	public class ThemeListItem
	{
		[XmlAttribute("themeNumber")]
		public int themeNumber;
		/// <summary>
		/// With no XmlArray attribute the list is written as a Levels element holding one
		/// LevelListItem element per entry.
		/// </summary>
		public List<LevelListItem> Levels = new List<LevelListItem>();
	}


	public void Save()
	{
		string savePath = Application.dataPath + "/../LevelStruct.xml";
		var serializer = new XmlSerializer (typeof(LevelStuct));
		// FileMode.Create overwrites any existing file.
		using (var stream = new FileStream (savePath, FileMode.Create)) {
			serializer.Serialize (stream, this);
		}
	}

	/// <summary>
	/// Any other theme number returns 0; for example, t = 5 gives 0. The catch also returns 0 if
	/// reading Levels throws, such as on a null theme field.
	/// </summary>
	public int getLevelCount(int t)
	{
		try{
			if (t == 0)
				return theme_0.Levels.Count;
			if (t == 1)
				return theme_1.Levels.Count;
			if (t == 2)
				return theme_2.Levels.Count;
			if (t == 3)
				return theme_3.Levels.Count;
			if (t == 4)
				return theme_4.Levels.Count;
			if (t == 90)
				return theme_90.Levels.Count;
			return 0;
		}catch{
			return 0;
		}
	}
	/// <summary>
	/// Callers must use the returned object. If the file is missing, FileMode.Open throws.
	/// </summary>
	public LevelStuct Load()
	{
		path = Application.dataPath + "/../LevelStruct.xml";
		var serializer = new XmlSerializer(typeof(LevelStuct));
		using(var stream = new FileStream(path, FileMode.Open))
		{
			return serializer.Deserialize(stream) as LevelStuct;
		}
	}	
}
