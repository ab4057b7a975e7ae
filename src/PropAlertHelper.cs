/*
 * Keeps a list of named props with position offsets and stores it as Props.xml one folder above
 * Application.dataPath. Load first creates an empty file if none exists and then deserializes it,
 * while LoadFromText parses a given string instead. Add treats the name as a key, replacing a
 * match or appending. loadAlert finds the entry whose name matches a GameObject and spawns the
 * AlertAnimation prefab from Resources as its child at the stored offset.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.IO;
using System.Collections.Generic;
using System.Xml;

[XmlRoot("PropAlertHelper")]
public class PropAlertHelper
{
	/// <summary>
	/// Create, Save and Load all use this one static path.
	/// </summary>
	public static string path = Application.dataPath + "/../Props.xml";
	
	[XmlArray("Props")]
	[XmlArrayItem("PropItem")]
	public List<PropItem> Props = new List<PropItem>();


	/// <summary>
	/// Replaces the first entry with the same name in its place, so Add never adds a second entry
	/// under an existing name. Replace or a loaded file can still hold duplicates.
	/// </summary>
	public void Add(PropItem item)
	{
		int index = 0;
		foreach (PropItem existing in Props)
		{
			if (existing.name == item.name)
			{
				Props[index] = item;
				Debug.Log("replaced");
				return;
			}
			index++;
		}
		Props.Add (item);
		
	}

	/// <summary>
	/// Has no name check. An index outside the list throws ArgumentOutOfRangeException.
	/// </summary>
	public void Replace(int index,PropItem item)
	{
		Props [index] = item;

	}
	
	public bool is_exists(string name)
	{
		return false;
	}

	public static void Create()
	{
		var serializer = new XmlSerializer(typeof(PropAlertHelper));
		using(var stream = new FileStream(path, FileMode.Create))
		{
			serializer.Serialize(stream, new PropAlertHelper());
		}
	}
	
	public void Save()
	{
		var serializer = new XmlSerializer(typeof(PropAlertHelper));
		using(var stream = new FileStream(path, FileMode.Create))
		{
			serializer.Serialize(stream, this);
		}
	}

	/// <summary>
	/// Uses only the first matching entry. Returns a dictionary holding the new instance under
	/// "bu", or an empty one if nothing matches. The return type is object, so callers must cast
	/// it.
	/// </summary>
	public object loadAlert(GameObject go)
	{
		Debug.Log (go + " secildi");
		Dictionary<string, GameObject> d = new Dictionary<string, GameObject>();
		
		foreach(PropItem item in Props)
		{
			if(item.name.Equals(go.transform.name))
			{
				GameObject alertAnimation = Object.Instantiate(Resources.Load("AlertAnimation", typeof(GameObject))) as GameObject;
				alertAnimation.transform.parent = go.transform;
				// A local position, so the offset is relative to the matched object.
				alertAnimation.transform.localPosition = new Vector3(item.px, item.py, item.pz);
				alertAnimation.transform.name = "AlertAnimation";
				d.Add ("bu",alertAnimation);
				break;
			}



		}
		
		return d;
	}


	/// <summary>
	/// On first use this writes an empty list to disk so the Open below succeeds, and the result
	/// then has an empty Props.
	/// </summary>
	public static PropAlertHelper Load()
	{
		if (!File.Exists (path))
						Create ();
		var serializer = new XmlSerializer(typeof(PropAlertHelper));
		using(var stream = new FileStream(path, FileMode.Open))
		{
			return serializer.Deserialize(stream) as PropAlertHelper;
		}
	}
	
	// Loads the xml directly from the given string. Useful in combination with www.text.
	public static PropAlertHelper LoadFromText(string text) 
	{
		var serializer = new XmlSerializer(typeof(PropAlertHelper));
		return serializer.Deserialize(new StringReader(text)) as PropAlertHelper;
	}
}



public class PropItem
{

	/// <summary>
	/// These attributes write each entry as a PropItem element with name, px, py and pz attributes.
	/// </summary>
	[XmlAttribute("name")]
	public string name;
	[XmlAttribute("px")]
	public float px;
	[XmlAttribute("py")]
	public float py;
	[XmlAttribute("pz")]
	public float pz;
	
}
