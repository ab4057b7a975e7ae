// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement): Application, scenes and level loading, Time. Not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese, Finnish,
		French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian,
		Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian,
		Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
	}

	public class AsyncOperation
	{
		internal bool done;
		public bool isDone => done;
		public float progress => done ? 1f : 0f;
	}

	public static class Time
	{
		internal static double t, fixedAcc;
		internal static float dt, unscaled, scale = 1;
		public static float time => (float)t;
		public static float deltaTime => dt;
		public static float unscaledDeltaTime => unscaled;
		public static float timeScale { get => scale; set => scale = Math.Max(0, value); }
		internal static void Reset() { t = 0; fixedAcc = 0; dt = 0; unscaled = 0; scale = 1; }
	}

	public static class Application
	{
		static string data, persistent;
		static SystemLanguage? lang;
		internal static string pendingLoad;
		static readonly List<AsyncOperation> pendingOps = new List<AsyncOperation>();
		internal static string sceneName = "";

		internal static void ResetSettings()
		{
			data = null; persistent = null; lang = null; pendingLoad = null; pendingOps.Clear();
			sceneName = ""; runInBackground = false; targetFrameRate = -1;
		}

		public static string dataPath
		{
			get
			{
				if (data != null) return data;
				foreach (var start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
					for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
						if (Directory.Exists(Path.Combine(d.FullName, "Resources"))) return data = d.FullName;
				return data = Directory.GetCurrentDirectory();
			}
		}
		public static string persistentDataPath
		{
			get
			{
				if (persistent == null)
				{
					var env = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
					persistent = Path.GetFullPath(string.IsNullOrEmpty(env) ? Path.Combine(dataPath, ".gamedata") : env);
				}
				Directory.CreateDirectory(persistent);
				return persistent;
			}
		}
		public static SystemLanguage systemLanguage
		{
			get
			{
				if (lang == null)
					lang = Enum.TryParse(Environment.GetEnvironmentVariable("GAME_SYSTEM_LANGUAGE") ?? "", true, out SystemLanguage l) ? l : SystemLanguage.English;
				return lang.Value;
			}
		}
		/// <summary>
		/// Fixed to Android in this stub, unlike Unity, which reports the platform the game
		/// actually runs on.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.Android;
		/// <summary>
		/// Fixed to a local-network connection in this stub, unlike Unity, which reports the
		/// device's real reachability.
		/// </summary>
		public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;
		public static bool runInBackground { get; set; }
		public static int targetFrameRate { get; set; } = -1;
		public static string loadedLevelName => sceneName;

		public static void LoadLevel(string name) { pendingLoad = name; }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			pendingLoad = name;
			var op = new AsyncOperation();
			pendingOps.Add(op);
			return op;
		}
		internal static void RunPendingLoad()
		{
			if (pendingLoad == null) return;
			var p = pendingLoad; pendingLoad = null;
			var ops = pendingOps.ToArray(); pendingOps.Clear();
			EngineHost.LoadScene(p);
			foreach (var op in ops) op.done = true;
		}
		/// <summary>
		/// Only logs the URL in this stub, unlike Unity, which hands it to the system to open.
		/// </summary>
		public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);
		public static void Quit() => EngineHost.quit = true;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		internal string sceneName;
		public string name => sceneName ?? "";
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() => new Scene { sceneName = Application.loadedLevelName };
		public static void LoadScene(string sceneName) => Application.LoadLevel(sceneName);
		public static AsyncOperation LoadSceneAsync(string sceneName) => Application.LoadLevelAsync(sceneName);
	}
}
