// Stand-in for the Unity engine (UnityEngine): Resources (text files under Resources/, host-registered prefabs, blank placeholders). Not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		internal static readonly Dictionary<string, Action<GameObject>> prefabBuilders = new Dictionary<string, Action<GameObject>>();
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static readonly Dictionary<string, Object> blanks = new Dictionary<string, Object>();

		internal static void Clear() { prefabs.Clear(); blanks.Clear(); }
		internal static IEnumerable<Object> Assets() => blanks.Values;
		static string Last(string path) { int i = path.LastIndexOf('/'); return i < 0 ? path : path.Substring(i + 1); }

		static TextAsset File(string path)
		{
			var full = Path.Combine(Application.dataPath, "Resources", path);
			var dir = Path.GetDirectoryName(full); var file = Path.GetFileName(full);
			if (!Directory.Exists(dir)) return null;
			foreach (var f in Directory.GetFiles(dir, file + ".*"))
				if (Path.GetFileNameWithoutExtension(f) == file && !f.EndsWith(".meta"))
					return new TextAsset { name = file, data = System.IO.File.ReadAllBytes(f) };
			return null;
		}

		static GameObject Prefab(string path)
		{
			if (prefabs.TryGetValue(path, out var g) && !g.destroyed) return g;
			if (!prefabBuilders.TryGetValue(path, out var build)) return null;
			World.assetDepth++;
			try { g = new GameObject(Last(path)); prefabs[path] = g; build(g); }
			finally { World.assetDepth--; }
			return g;
		}

		static GameObject Placeholder(string path)
		{
			if (blanks.TryGetValue("go:" + path, out var o) && !o.destroyed) return (GameObject)o;
			World.assetDepth++;
			try { var g = new GameObject(Last(path)); g.AddComponent<MeshRenderer>(); blanks["go:" + path] = g; return g; }
			finally { World.assetDepth--; }
		}

		/// <summary>
		/// A path with no file and no registered prefab gives a blank GameObject with a
		/// MeshRenderer, unlike Unity, which returns null.
		/// </summary>
		public static Object Load(string path) => (Object)File(path) ?? Prefab(path) ?? Placeholder(path);
		public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
		public static Object Load(string path, Type systemTypeInstance)
		{
			var t = systemTypeInstance;
			if (t == typeof(Object)) return Load(path);
			if (t == typeof(TextAsset)) return File(path);
			if (t == typeof(GameObject)) return Prefab(path) ?? Placeholder(path);
			if (typeof(Component).IsAssignableFrom(t)) return Prefab(path)?.GetComponent(t);
			// Any other concrete Object type gets a fresh blank instance cached per type and path,
			// where Unity returns null for a missing asset.
			if (!typeof(Object).IsAssignableFrom(t) || t.IsAbstract) return null;
			var key = t.FullName + ":" + path;
			if (blanks.TryGetValue(key, out var o) && !o.destroyed) return o;
			try { o = (Object)Activator.CreateInstance(t, true); }
			catch (MissingMethodException) { o = (Object)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t); }
			o.name = Last(path);
			return blanks[key] = o;
		}

		public static Object[] FindObjectsOfTypeAll(Type type) => World.Find(type, true);
	}
}
