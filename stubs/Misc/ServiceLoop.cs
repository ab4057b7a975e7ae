// Shared helper of the service stand-ins (ads, billing, cloud, sign-in, analytics, web requests): runs their callbacks
// on the player loop, a frame after the call that asked for them, and reads their settings. Not any vendor's code.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace StandIns
{
	internal static class ServiceLoop
	{
		static ServiceLoopRunner runner;
		static int world;

		// Numbers the current world. EngineHost.Reset destroys the hidden runner object; the next use makes a new
		// one and starts a new world, so the stand-ins drop the state they kept for the old one.
		public static int World { get { Ensure(); return world; } }

		// The hidden object (DontDestroyOnLoad) that holds the runner and the stand-ins' components.
		public static GameObject Host { get { Ensure(); return runner.gameObject; } }

		// Runs the action on the loop in a later frame, never inside this call.
		public static void Post(Action action)
		{
			Ensure();
			runner.Add(action);
		}

		public static void Log(string message)
		{
			Debug.Log(message);
		}

		public static string Setting(string name, string fallback)
		{
			string v = Environment.GetEnvironmentVariable(name);
			return string.IsNullOrEmpty(v) ? fallback : v;
		}

		// GAME_ADS_NO_FILL=1: every ad network reports that it has no ad.
		public static bool NoFill { get { return Setting("GAME_ADS_NO_FILL", "0") == "1"; } }

		static void Ensure()
		{
			if (runner != null)
				return;
			GameObject go = new GameObject("~ServiceStandIns");
			UnityEngine.Object.DontDestroyOnLoad(go);
			runner = go.AddComponent<ServiceLoopRunner>();
			world++;
		}
	}

	internal class ServiceLoopRunner : MonoBehaviour
	{
		struct Item { public int frame; public Action action; }

		readonly List<Item> queue = new List<Item>();

		public void Add(Action action)
		{
			// The engine stand-in's frame number (internal to this assembly; Unity's Time.frameCount is not stood in).
			queue.Add(new Item { frame = World.frame, action = action });
		}

		void Update()
		{
			// Runs what was posted in an earlier frame (or between frames); what is posted now waits for the next one.
			int now = World.frame;
			int n = 0;
			while (n < queue.Count && queue[n].frame < now)
				n++;
			if (n == 0)
				return;
			List<Item> run = queue.GetRange(0, n);
			queue.RemoveRange(0, n);
			foreach (Item item in run)
			{
				try { item.action(); }
				catch (Exception e) { Debug.LogError("service stand-in callback failed: " + e); }
			}
		}
	}
}
