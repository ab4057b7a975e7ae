// Stand-in for the Unity engine (UnityEngine): PlayerPrefs kept in memory and saved to playerprefs.json under persistentDataPath. Not Unity's code.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		internal class Store
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}
		static Store store;
		static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs.json");

		internal static void Load()
		{
			store = null;
			try { if (File.Exists(FilePath)) store = JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)); }
			catch (JsonException) { }
			store ??= new Store();
			store.ints ??= new Dictionary<string, int>(); store.floats ??= new Dictionary<string, float>(); store.strings ??= new Dictionary<string, string>();
		}
		static Store S { get { if (store == null) Load(); return store; } }
		static void Save() => File.WriteAllText(FilePath, JsonSerializer.Serialize(S));
		static void Drop(string key) { S.ints.Remove(key); S.floats.Remove(key); S.strings.Remove(key); }

		/// <summary>
		/// Each Set and Delete writes the whole file at once, unlike Unity, which keeps changes in
		/// memory until PlayerPrefs.Save or application quit.
		/// </summary>
		public static void SetInt(string key, int value) { Drop(key); S.ints[key] = value; Save(); }
		public static void SetFloat(string key, float value) { Drop(key); S.floats[key] = value; Save(); }
		public static void SetString(string key, string value) { Drop(key); S.strings[key] = value ?? ""; Save(); }
		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => S.ints.TryGetValue(key, out var v) ? v : defaultValue;
		public static float GetFloat(string key, float defaultValue) => S.floats.TryGetValue(key, out var v) ? v : defaultValue;
		public static string GetString(string key) => GetString(key, "");
		public static string GetString(string key, string defaultValue) => S.strings.TryGetValue(key, out var v) ? v : defaultValue;
		public static bool HasKey(string key) => S.ints.ContainsKey(key) || S.floats.ContainsKey(key) || S.strings.ContainsKey(key);
		public static void DeleteKey(string key) { Drop(key); Save(); }
		public static void DeleteAll() { store = new Store(); Save(); }
	}
}
