// Stand-in for SimpleJSON (the Unity wiki JSON parser): JSON.Parse, JSONNode and JSONArray as the game reads them.
// Parsing is done by System.Text.Json. A missing key or index gives an empty node (Value "", AsInt 0, AsBool false,
// AsArray empty). Not SimpleJSON's code.
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;

public class JSONNode
{
	internal string value = "";              // Value: a string unquoted, a number/bool/null as written
	internal string json = "";               // ToString: the node as JSON text ("" for a missing node)
	internal Dictionary<string, JSONNode> fields;
	internal bool missing;

	public JSONNode this[string key]
	{
		get
		{
			JSONNode n;
			return fields != null && key != null && fields.TryGetValue(key, out n) ? n : Missing();
		}
	}

	public virtual JSONNode this[int index] { get { return Missing(); } }

	public string Value { get { return value; } }

	public int AsInt
	{
		get
		{
			double d;
			return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? (int)d : 0;
		}
	}

	// true/false as written; a number is true when not 0; any other text is true when not empty.
	public bool AsBool
	{
		get
		{
			bool b;
			double d;
			if (bool.TryParse(value, out b))
				return b;
			if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
				return d != 0;
			return value.Length > 0;
		}
	}

	// The node as an array: empty for a missing node, null for a node that is not an array.
	public JSONArray AsArray { get { return this as JSONArray ?? (missing ? new JSONArray() : null); } }

	public override string ToString() { return json; }

	public static implicit operator string(JSONNode node) { return node == null ? null : node.value; }

	internal static JSONNode Missing()
	{
		JSONNode n = new JSONNode();
		n.missing = true;
		return n;
	}

	internal static JSONNode From(JsonElement e)
	{
		JSONNode n;
		if (e.ValueKind == JsonValueKind.Array)
		{
			JSONArray a = new JSONArray();
			foreach (JsonElement item in e.EnumerateArray())
				a.items.Add(From(item));
			n = a;
		}
		else
		{
			n = new JSONNode();
			if (e.ValueKind == JsonValueKind.Object)
			{
				n.fields = new Dictionary<string, JSONNode>();
				foreach (JsonProperty p in e.EnumerateObject())
					n.fields[p.Name] = From(p.Value);
			}
			else
				n.value = e.ValueKind == JsonValueKind.String ? e.GetString() : e.GetRawText();
		}
		n.json = e.GetRawText();
		return n;
	}
}

public class JSONArray : JSONNode
{
	internal readonly List<JSONNode> items = new List<JSONNode>();

	public int Count { get { return items.Count; } }

	public override JSONNode this[int index] { get { return index >= 0 && index < items.Count ? items[index] : Missing(); } }
}

public static class JSON
{
	// The parsed tree, or null when the text is not JSON.
	public static JSONNode Parse(string text)
	{
		if (string.IsNullOrEmpty(text))
			return null;
		try
		{
			using (JsonDocument doc = JsonDocument.Parse(text))
				return JSONNode.From(doc.RootElement);
		}
		catch (JsonException)
		{
			return null;
		}
	}
}
