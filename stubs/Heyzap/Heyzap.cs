// Stand-in for the Heyzap ads SDK (global namespace): HeyzapAds, HZInterstitialAd, HZBannerAd. Nothing is shown;
// calls are logged. An interstitial is available once start was called, unless GAME_ADS_NO_FILL=1. Not Heyzap's code.
using StandIns;

public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;

	static int startedWorld;

	internal static bool Started { get { return startedWorld != 0 && startedWorld == ServiceLoop.World; } }

	public static void start(string publisherId, int options)
	{
		ServiceLoop.Log("Heyzap: HeyzapAds.start " + publisherId);
		startedWorld = ServiceLoop.World;
	}
}

public static class HZInterstitialAd
{
	public static bool isAvailable(string tag)
	{
		return HeyzapAds.Started && !ServiceLoop.NoFill;
	}

	public static void show(string tag)
	{
		ServiceLoop.Log("Heyzap: HZInterstitialAd.show " + tag + (isAvailable(tag) ? "" : ", nothing available"));
	}
}

public static class HZBannerAd
{
	public const string POSITION_TOP = "top";

	public static void show(string position)
	{
		ServiceLoop.Log("Heyzap: HZBannerAd.show " + position);
	}

	public static void hide()
	{
		ServiceLoop.Log("Heyzap: HZBannerAd.hide");
	}
}
