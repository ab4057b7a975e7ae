// Stand-in for Unity Ads (UnityEngine.Advertisements): Advertisement, ShowOptions, ShowResult. Nothing is shown;
// calls are logged, ads are ready a frame after Initialize (never with GAME_ADS_NO_FILL=1), and the show result
// comes on the player loop a frame later. Not Unity's code.
using System;
using StandIns;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		static int world;
		static bool initializing;
		static bool initialized;

		public static bool isSupported { get { return true; } }

		public static void Initialize(string gameId)
		{
			Initialize(gameId, false);
		}

		public static void Initialize(string gameId, bool testMode)
		{
			Sync();
			ServiceLoop.Log("UnityAds: Advertisement.Initialize " + gameId + (testMode ? " (test mode)" : ""));
			if (initializing || initialized)
				return;
			initializing = true;
			int w = world;
			ServiceLoop.Post(() =>
			{
				if (w == world)
					initialized = true;
			});
		}

		public static bool IsReady()
		{
			Sync();
			return initialized && !ServiceLoop.NoFill;
		}

		public static void Show()
		{
			Show(null, null);
		}

		public static void Show(string placementId, ShowOptions options)
		{
			bool ready = IsReady();
			ServiceLoop.Log("UnityAds: Advertisement.Show " + (placementId ?? "(default)") + (ready ? "" : ", not ready"));
			Action<ShowResult> callback = options == null ? null : options.resultCallback;
			if (callback != null)
				ServiceLoop.Post(() => callback(ready ? ShowResult.Finished : ShowResult.Failed));
		}

		// A new world (after EngineHost.Reset) starts uninitialised.
		static void Sync()
		{
			int w = ServiceLoop.World;
			if (w == world)
				return;
			world = w;
			initializing = false;
			initialized = false;
		}
	}
}
