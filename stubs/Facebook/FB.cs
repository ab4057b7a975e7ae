// Stand-in for the Facebook SDK for Unity (Facebook.Unity.FB): Init calls back on the player loop a frame later,
// ActivateApp only logs. Not Facebook's code.
using System;
using StandIns;

namespace Facebook.Unity
{
	public static class FB
	{
		static int initialisedWorld;

		public static bool IsInitialized { get { return initialisedWorld != 0 && initialisedWorld == ServiceLoop.World; } }

		public static void Init(Action onInitComplete)
		{
			ServiceLoop.Log("Facebook: FB.Init");
			int w = ServiceLoop.World;
			ServiceLoop.Post(() =>
			{
				initialisedWorld = w;
				onInitComplete?.Invoke();
			});
		}

		public static void ActivateApp()
		{
			ServiceLoop.Log("Facebook: FB.ActivateApp");
		}
	}
}
