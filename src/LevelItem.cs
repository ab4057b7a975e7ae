/*
 * Describes one level as an XML document and converts it to and from text. Attributes hold the
 * level's name, theme, lightmap key and flags. Element arrays list the props and the far and near
 * lightmap texture names. LoadFromText and Load both read through SafeReaderSettings before
 * deserializing.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;

[System.Serializable]
public class LevelItem
{
	[XmlAttribute("name")]
	public string Name;
	[XmlAttribute("nightMode")]
	public bool nightMode;
	[XmlAttribute("theme")]
	public string theme;
	[XmlAttribute("lightmapKey")]
	public string lightmapKey;
	[XmlAttribute("levelNumber")]
	public string levelNumber;

	/// <summary>
	/// Levels whose XML omits this attribute keep "0".
	/// </summary>
	[XmlAttribute("recomended_cam")]
	public string recomended_cam="0";

	[XmlArray("levelProps")]
	public List<LevelProp> levelProps = new List<LevelProp>();
	[XmlArray("lightmapFar")]
	public List<string> lightmapFar = new List<string>();
	[XmlArray("lightmapNear")]
	public List<string> lightmapNear = new List<string>();

	/// <summary>
	/// These public fields carry no Xml attributes, so XmlSerializer writes and reads them as child
	/// elements.
	/// </summary>
	public bool lightmapOk;
	public bool checkOk;
	public int Health;


	

	public string ToXML()
	{
		var stringwriter = new System.IO.StringWriter();
		var serializer = new XmlSerializer(this.GetType());
		serializer.Serialize(stringwriter, this);
		return stringwriter.ToString();
	}

	private static XmlReaderSettings SafeReaderSettings()
	{
		var settings = new XmlReaderSettings();
		// DTDs are rejected and no resolver is set, so a document cannot pull in external entities
		// or files.
		settings.DtdProcessing = DtdProcessing.Prohibit;
		settings.XmlResolver = null;
		return settings;
	}

	public static LevelItem LoadFromText(string text) 
	{
		var serializer = new XmlSerializer(typeof(LevelItem));
		using(var reader = XmlReader.Create(new StringReader(text), SafeReaderSettings()))
		{
			return serializer.Deserialize(reader) as LevelItem;
		}
	}

	public static LevelItem Load(string path)
	{
		var serializer = new XmlSerializer(typeof(LevelItem));
		// FileMode.Open throws if the file does not exist.
		using(var stream = new FileStream(path, FileMode.Open))
		using(var reader = XmlReader.Create(stream, SafeReaderSettings()))
		{
			return serializer.Deserialize(reader) as LevelItem;

		}
	}

	public void ToFile(string path)
	{
		var serializer = new XmlSerializer(this.GetType());
	}

}
