// Stand-in for the Unity engine (UnityEngine): EngineHost, the driver the host program and tests use (not Unity API). Not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class EngineHost
	{
		public const float FrameTime = 0.02f;
		static readonly List<string> scenePaths = new List<string>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<(GameObject a, GameObject b)> stays = new List<(GameObject, GameObject)>();
		internal static bool quit;

		public static bool QuitRequested => quit;
		public static event Action<string> SceneLoaded;

		public static void Reset()
		{
			World.Clear();
			Resources.Clear();
			Input.Clear();
			GUILayout.clicks.Clear();
			stays.Clear();
			Time.Reset();
			quit = false;
			Application.ResetSettings();
			PlayerPrefs.Load();
		}

		public static void RegisterScene(string path, Action build)
		{
			if (!scenes.ContainsKey(path)) scenePaths.Add(path);
			scenes[path] = build;
		}

		public static void RegisterPrefab(string path, Action<GameObject> build) => Resources.prefabBuilders[path] = build;

		public static void LoadScene(string path)
		{
			// As in Unity, a scene is also found by its bare name: "0_3" is "Scenes/0/0_3".
			if (path != null && !scenes.ContainsKey(path)) path = scenePaths.Find(p => p.EndsWith("/" + path)) ?? path;
			if (path == null || !scenes.TryGetValue(path, out var build))
			{
				Debug.LogError("Scene '" + path + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
				return;
			}
			World.FlushDestroys();
			World.DestroySceneObjects();
			stays.RemoveAll(s => s.a.destroyed || s.b.destroyed);
			int i = path.LastIndexOf('/');
			Application.sceneName = i < 0 ? path : path.Substring(i + 1);
			World.deferAwake = true;
			try { build(); }
			finally { World.deferAwake = false; }
			World.SyncAll();
			World.FlushDestroys();   // what the new scene destroyed in Awake goes before its first frame, so gets no Start
			// In Unity the frame after a load is long (the load itself), so its fixed steps run before the new scene's first Updates.
			if (Time.scale > 0) Time.fixedAcc = Math.Max(Time.fixedAcc, FrameTime);
			SceneLoaded?.Invoke(path);
		}

		public static void RunFrames(int n)
		{
			for (int i = 0; i < n && !quit; i++) World.Frame();
		}

		// The app goes to the background (true) or comes back (false): OnApplicationPause to the live scripts, as on the device.
		public static void ApplicationPause(bool paused) => World.SendToAll("OnApplicationPause", paused);

		public static void RunSeconds(float s) => RunFrames((int)Math.Ceiling(s / FrameTime - 1e-4));

		// input
		public static void PressKey(KeyCode k) => Input.Key(k, true);
		public static void ReleaseKey(KeyCode k) => Input.Key(k, false);
		public static void SetAcceleration(Vector3 a) => Input.SetAcceleration(a);
		public static void TouchBegin(int fingerId, Vector2 screenPos) => Input.TouchEvent(fingerId, TouchPhase.Began, screenPos);
		public static void TouchMove(int fingerId, Vector2 screenPos) => Input.TouchEvent(fingerId, TouchPhase.Moved, screenPos);
		public static void TouchEnd(int fingerId) => Input.TouchEvent(fingerId, TouchPhase.Ended, default);

		public static void ClickGuiButton(string label) => GUILayout.clicks.Add(label);

		// physics contacts
		public static void Contact(GameObject a, GameObject b, bool begin, bool trigger)
		{
			var ca = ColliderOf(a); var cb = ColliderOf(b);
			string msg = (trigger ? "OnTrigger" : "OnCollision") + (begin ? "Enter" : "Exit");
			Send(ca, cb, msg, trigger); Send(cb, ca, msg, trigger);
			if (trigger)
			{
				stays.RemoveAll(s => (s.a == a && s.b == b) || (s.a == b && s.b == a));
				if (begin) stays.Add((a, b));
			}
		}

		static Collider ColliderOf(GameObject g) => g.GetComponent<Collider>() ?? g.AddComponent<BoxCollider>();

		static void Send(Collider self, Collider other, string msg, bool trigger)
		{
			object arg = other;
			if (!trigger)
			{
				var p = (self.transform.position + other.transform.position) * 0.5f;
				arg = new Collision { collider = other, contacts = new[] { new ContactPoint { point = p, normal = (self.transform.position - other.transform.position).Norm() } } };
			}
			World.Broadcast(self.gameObject, msg, arg);
			for (var t = self.transform; t != null; t = t.parent)
				if (t.GetComponent<Rigidbody>() != null)
				{
					if (t.gameObject != self.gameObject) World.Broadcast(t.gameObject, msg, arg);
					break;
				}
		}

		internal static void StayContacts()
		{
			stays.RemoveAll(s => s.a.destroyed || s.b.destroyed);
			foreach (var (a, b) in stays.ToArray())
			{
				var ca = a.GetComponent<Collider>(); var cb = b.GetComponent<Collider>();
				if (ca == null || cb == null) continue;
				Send(ca, cb, "OnTriggerStay", true); Send(cb, ca, "OnTriggerStay", true);
			}
		}
	}
}
