// Stand-in for the VoxelBusters Native Plugins cloud key-value store (CloudServices): the "cloud" is the file cloud.json
// under Application.persistentDataPath, read when the store is made and written by Synchronise. Events come on the
// player loop a frame later. Not VoxelBusters' code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;
using StandIns;
using UnityEngine;

namespace VoxelBusters.NativePlugins
{
	public enum eCloudDataStoreValueChangeReason { }

	public class CloudServices
	{
		static int eventsWorld;
		static Action<bool> initialised;
		static Action<bool> synchronised;

		// Static like the plugin's; a new run of the game (after EngineHost.Reset) starts with no handlers.
		public static event Action<bool> KeyValueStoreDidInitialiseEvent
		{
			add { SyncEvents(); initialised += value; }
			remove { SyncEvents(); initialised -= value; }
		}

		public static event Action<bool> KeyValueStoreDidSynchroniseEvent
		{
			add { SyncEvents(); synchronised += value; }
			remove { SyncEvents(); synchronised -= value; }
		}

		static void SyncEvents()
		{
			int w = ServiceLoop.World;
			if (w == eventsWorld)
				return;
			eventsWorld = w;
			initialised = null;
			synchronised = null;
		}

		// key -> [type, value as invariant text]
		readonly Dictionary<string, string[]> values;
		readonly string file;
		bool isInitialised;

		internal CloudServices()
		{
			file = Path.Combine(Application.persistentDataPath, "cloud.json");
			values = new Dictionary<string, string[]>();
			try
			{
				if (File.Exists(file))
					values = JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(file)) ?? values;
			}
			catch (Exception e)
			{
				Debug.LogWarning("NativePlugins: cloud store " + file + " unreadable, starting empty: " + e.Message);
			}
		}

		public void Initialise()
		{
			ServiceLoop.Log("NativePlugins: CloudServices.Initialise");
			ServiceLoop.Post(() =>
			{
				isInitialised = true;
				SyncEvents();
				initialised?.Invoke(true);
			});
		}

		public bool IsInitialised() { return isInitialised; }

		public void Synchronise()
		{
			ServiceLoop.Log("NativePlugins: CloudServices.Synchronise -> " + file);
			bool ok = true;
			try
			{
				Directory.CreateDirectory(Path.GetDirectoryName(file));
				File.WriteAllText(file, JsonSerializer.Serialize(values));
			}
			catch (Exception e)
			{
				Debug.LogWarning("NativePlugins: cloud store not saved: " + e.Message);
				ok = false;
			}
			ServiceLoop.Post(() =>
			{
				SyncEvents();
				synchronised?.Invoke(ok);
			});
		}

		public void RemoveKey(string key) { values.Remove(key); }

		public void SetLong(string key, long value) { Set(key, "long", value.ToString(CultureInfo.InvariantCulture)); }
		public void SetDouble(string key, double value) { Set(key, "double", value.ToString("R", CultureInfo.InvariantCulture)); }
		public void SetString(string key, string value) { Set(key, "string", value); }
		public void SetBool(string key, bool value) { Set(key, "bool", value ? "true" : "false"); }

		public long GetLong(string key)
		{
			long v;
			return long.TryParse(Get(key, "long"), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0L;
		}

		public double GetDouble(string key)
		{
			double v;
			return double.TryParse(Get(key, "double"), NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0d;
		}

		public string GetString(string key) { return Get(key, "string"); }

		public bool GetBool(string key) { return Get(key, "bool") == "true"; }

		void Set(string key, string type, string text)
		{
			if (key != null)
				values[key] = new[] { type, text };
		}

		// The stored text, or null when the key is missing or was saved under another type.
		string Get(string key, string type)
		{
			string[] v;
			if (key == null || !values.TryGetValue(key, out v) || v == null || v.Length != 2 || v[0] != type)
				return null;
			return v[1];
		}
	}
}
