/*
 * Drives the running game with scripted commands such as clicks, frame or second waits and scene
 * loads, then checks the ad, store, cloud-save and game-services behaviour through PlayerPrefs,
 * active objects, label text and the captured log. Small helpers read labels, count log lines,
 * reach the AdManager's controller and replay a level win, while Level opens a scene straight from
 * the menu. Environment variables switch service behaviour and are cleared in finally blocks
 * because they are process-wide. Saved prefs and cloud values persist across Restart, which the
 * purchase and cloud tests use to check what was kept.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

// Ads, purchases, cloud save, game services and the start-up helpers, each through its service stand-in.
public class ServicesTests : GameTest
{
	/// <summary>
	/// Counts occurrences of the literal text in everything logged so far, so counts are cumulative
	/// within a test; Regex.Escape keeps characters such as '.', '[' or '(' literal.
	/// </summary>
	int Count(string text) => Regex.Matches(output.ToString(), Regex.Escape(text)).Count;
	/// <summary>
	/// GameObject.Find returns null for a missing or inactive object, so this throws instead of
	/// returning empty text.
	/// </summary>
	static string Text(string name) => GameObject.Find(name).GetComponent<UILabel>().text;
	static AdNetworkController Ads => GameObject.Find("AdManager").GetComponent<AdNetworkController>();
	/// <summary>
	/// Fires the finish trigger from the car's collider and waits 30 frames for the level end to be
	/// handled.
	/// </summary>
	static void Win() => Run("trigger car_collider game_finish", "frames 30");
	/// <summary>
	/// Restarts the same level, waits 5 seconds for it to load and wins again, so each call is one
	/// more level end that may show an interstitial.
	/// </summary>
	static void RetryAndWin() { Run("click button_restart", "seconds 5"); Win(); }
	static long Cloud(string key) => NPBinding.CloudServices.GetLong(key);

	[Fact]
	public void TheAdConfigurationShowsThePromotionButtonTheUpdateNoteAndTheNewLevelsAlert()
	{
		StartToMenu();
		Run("seconds 3");
		Assert.True(Active("skip_level_token"));
		Assert.Equal("admob", StaticManager.skip_level_type);
		Assert.Contains("2024-06-01", Text("update_note_label"));
		Assert.StartsWith("New levels are available!", Text("alert_message"));
		Assert.Equal("Update", Text("alert_yes_text"));
	}

	[Fact]
	public void AnInterstitialShowsAtALevelsEndFromTheFourthLevelThroughAdMob()
	{
		// Index 2 is the third level of theme 0; after both wins the cumulative count of one shows
		// that only one of the two level ends reached AdMob.
		OpenLevel(0, 2);
		Win();
		Assert.Contains("A:! l:3:2", output.ToString());
		Run("click button_next", "seconds 5");
		Win();
		Assert.Equal(1, Count("AdMob: InterstitialAd.Show"));
	}

	[Fact]
	public void InterstitialsKeepTheTimeLimitTakeTheNetworksByWeightAndStopWithNoAds()
	{
		// Trace: the win at index 3 shows AdMob (1); an immediate retry falls inside the time
		// limit and shows nothing; with the timer cleared, the next two ends show AdMob (2) and
		// Unity Ads (1).
		OpenLevel(0, 3);
		Win();
		RetryAndWin();
		Assert.Equal(1, Count("AdMob: InterstitialAd.Show"));
		Ads.lastViewInsterstial = 0;   // the 40 s have passed
		RetryAndWin();
		// Cleared again so the second end after the limit is not blocked by the first.
		Ads.lastViewInsterstial = 0;
		RetryAndWin();
		Assert.Equal(2, Count("AdMob: InterstitialAd.Show"));
		Assert.Equal(1, Count("UnityAds: Advertisement.Show"));
		Ads.lastViewInsterstial = 0;
		// With no_ads set, the cleared timer still produces no interstitial, so both counts stay 2
		// and 1.
		PlayerPrefs.SetInt("no_ads", 1);
		RetryAndWin();
		Assert.Equal(2, Count("AdMob: InterstitialAd.Show"));
		Assert.Equal(1, Count("UnityAds: Advertisement.Show"));
	}

	[Fact]
	public void FromTheFourthLevelTheBannerMovesTheTopButtonsDownAndTheMenuHidesIt()
	{
		OpenLevel(0, 3);
		Assert.Contains("AdMob: BannerView.LoadAd", output.ToString());
		// A loaded banner shifts the pause and camera buttons to local y -50; the next test keeps
		// them at 0 on index 2 and with no ad fill.
		Assert.Equal(-50f, GameObject.Find("button_pause").transform.localPosition.y);
		Assert.Equal(-50f, GameObject.Find("button_camera").transform.localPosition.y);
		Run("click button_pause", "click button_menu", "frames 60");
		Assert.Equal("anamenu", Scene);
		Assert.Contains("AdMob: BannerView.Destroy", output.ToString());
		// No exception may be logged while the banner is destroyed during the scene change.
		Assert.DoesNotContain("Exception", output.ToString());
	}

	[Fact]
	public void WithoutABannerOrWithoutAnAdNothingMovesAndNoVideoCanBeAsked()
	{
		OpenLevel(0, 2);
		Assert.Equal(0f, GameObject.Find("button_pause").transform.localPosition.y);
		Run("click button_pause", "click button_menu", "frames 60");
		Assert.Equal("anamenu", Scene);
		Assert.DoesNotContain("Exception", output.ToString());

		// With no fill even index 3 loads no banner, and the skip token opens no promotion view,
		// so sright stays at its starting 5.
		Environment.SetEnvironmentVariable("GAME_ADS_NO_FILL", "1");
		try
		{
			// The variable is set before the restart, and the finally block clears it even when an
			// assertion fails.
			Restart();
			OpenLevel(0, 3);
			Assert.Equal(0f, GameObject.Find("button_pause").transform.localPosition.y);
			Run("click button_pause", "click button_menu", "frames 60", "click skip_level_token", "frames 5");
			Assert.False(Active("promotion_view"));
			Assert.Equal(5, PlayerPrefs.GetInt("sright"));
		}
		finally { Environment.SetEnvironmentVariable("GAME_ADS_NO_FILL", null); }
	}

	[Fact]
	public void ARewardedVideoThroughAdMobOrUnityAdsAddsTheConfiguredSkipRights()
	{
		StartToMenu();
		// The AdMob path goes through the promotion view: 5 + 3 = 8 skip rights, followed by the
		// message view.
		Run("click skip_level_token", "frames 5", "click promotion_yes_button", "seconds 2");
		Assert.Equal(8, PlayerPrefs.GetInt("sright"));
		Assert.True(Active("skip_level_message_view"));

		// A menu whose configuration names Unity Ads: set after its AdManager applied offline_ads, before the button starts.
		Run("load anamenu", "frames 1");
		StaticManager.skip_level_type = "unity_ads";
		// With Unity Ads the token click alone grants the reward: 8 + 3 = 11.
		Run("frames 20", "click skip_level_token", "frames 5");
		Assert.Equal(11, PlayerPrefs.GetInt("sright"));
		Assert.Equal("You got 3 skip tokens", Text("message_label"));
	}

	[Fact]
	public void EveryStoreButtonAsksTheStoreAndUnpaidUnlocksNothing()
	{
		StartToMenu();
		// Five purchases are attempted: the theme for button 3 (key prefix 2, since buttons count
		// from one) and four store buttons.
		Run("click button_start", "frames 20", "click button_theme_3_start", "click button_buy_theme", "frames 5");
		foreach (var b in new[] { "button_skip_50", "button_no_ads", "button_3_crash", "button_uber_pack" })
			Run("click " + b, "frames 5");
		// Each declined purchase logs exactly one failure and one alert, so five of each.
		Assert.Equal(5, Count("OnPurchaseFailed: FAIL"));
		Assert.Equal(5, Count("alert dialog [Dr.Parker] Operation not accepted[PaymentDeclined]"));
		Assert.Equal(0, PlayerPrefs.GetInt("2_0"));
		Assert.Equal(5, PlayerPrefs.GetInt("sright"));
		foreach (var k in new[] { "no_ads", "crash_3", "uber_pack" }) Assert.Equal(0, PlayerPrefs.GetInt(k));
		Assert.True(Active("button_no_ads") && Active("button_3_crash") && Active("button_uber_pack"));
	}

	[Fact]
	public void AnApprovedPurchaseIsRecordedHidesItsButtonAndABoughtThemeOpens()
	{
		StartToMenu();
		Run("click button_start", "frames 20");
		// The approval is armed again before every click, one per purchase.
		foreach (var b in new[] { "button_no_ads", "button_3_crash", "button_skip_50" })
		{
			StoreTestHooks.ApproveNextPurchase();
			Run("click " + b, "frames 5");
		}
		Assert.Equal(1, PlayerPrefs.GetInt("no_ads"));
		Assert.Equal(1, PlayerPrefs.GetInt("crash_3"));
		// The 50-skip pack gives 5 + 50 = 55.
		Assert.Equal(55, PlayerPrefs.GetInt("sright"));
		Assert.False(Active("button_no_ads") || Active("button_3_crash"));

		StoreTestHooks.ApproveNextPurchase();
		Run("click button_theme_3_start", "click button_buy_theme", "frames 30");
		// The bought theme unlocks its first level and sets load_theme so its level list opens.
		Assert.Equal(1, PlayerPrefs.GetInt("2_0"));
		Assert.Equal(2, PlayerPrefs.GetInt("load_theme"));
		Assert.True(Active("2_0"));

		Run("click button_back_to_theme_selection_from_levels", "frames 20");
		StoreTestHooks.ApproveNextPurchase();
		Run("click button_uber_pack", "frames 5");
		// The uber pack sets its flag, unlocks 6_0 and adds 200 skips: 55 + 200 = 255.
		Assert.Equal(1, PlayerPrefs.GetInt("uber_pack"));
		Assert.Equal(1, PlayerPrefs.GetInt("6_0"));
		Assert.Equal(255, PlayerPrefs.GetInt("sright"));
		Assert.False(Active("button_uber_pack"));

		// After a restart the one-time purchases stay hidden, while the skip pack can be bought
		// again.
		Restart();
		StartGame();
		Run("frames 100", "click button_start", "frames 20");
		Assert.True(Active("button_skip_50"));
		Assert.False(Active("button_no_ads") || Active("button_3_crash") || Active("button_uber_pack"));
	}

	// From the menu, a level as a level button opens it (OpenLevel without a new start).
	static void Level(int theme, int level)
	{
		// The level key is unlocked first because loading a locked scene is refused, as StartTests
		// shows.
		PlayerPrefs.SetInt(theme + "_" + level, 1);
		PlayerPrefs.SetInt("load_theme", theme);
		PlayerPrefs.SetInt("load_level", level);
		Run("load Scenes/" + theme + "/" + theme + "_" + level, "seconds 5");
	}

	[Fact]
	public void YesToTheCloudQuestionAndTheSyncButtonMergeTheHigherProgressAndCopyTheSettings()
	{
		StartToMenu();
		// The first device holds levels 0_1 to 0_5, 10 skips and two settings, then agrees to
		// cloud saving.
		for (int i = 1; i <= 5; i++) PlayerPrefs.SetInt("0_" + i, 1);
		PlayerPrefs.SetInt("sright", 10);
		PlayerPrefs.SetString("car_control", "tilt");
		PlayerPrefs.SetString("lang", "de");
		Run("click button_cloud_tip", "click cloud_ask_yes", "frames 5");
		Assert.Equal(1, PlayerPrefs.GetInt("cloud_status"));

		// a second device on the same cloud
		File.Delete(Path.Combine(dataPath, "playerprefs.json"));
		Restart();
		StartToMenu();
		PlayerPrefs.SetInt("90_1", 1);
		Run("click button_cloud", "click button_sync", "frames 5");
		Assert.Equal(1, PlayerPrefs.GetInt("cloud_status"));
		// The merge keeps the cloud's 0_5 and adds no 0_6; the local 90_1 is kept and pushed, so
		// theme_90 holds the highest level index, 1.
		Assert.Equal(1, PlayerPrefs.GetInt("0_5"));
		Assert.Equal(0, PlayerPrefs.GetInt("0_6"));
		Assert.Equal(1, PlayerPrefs.GetInt("90_1"));
		Assert.Equal(1, Cloud("theme_90"));
		Assert.Equal(10, PlayerPrefs.GetInt("sright"));
		Assert.Equal("tilt", PlayerPrefs.GetString("car_control"));
		Assert.Equal("de", PlayerPrefs.GetString("lang"));
	}

	[Fact]
	public void WhileTheCloudIsOnSyncLevelsSkipsAndPaintPushTheirKeysAndTheIndicatorTurns()
	{
		StartToMenu();
		Run("click button_cloud_tip", "click cloud_ask_yes", "frames 200");
		PlayerPrefs.SetInt("sright", 2);
		Transform indicator = GameObject.Find("CloudIndicator").transform;
		float z = indicator.localEulerAngles.z;
		// The indicator turns while the sync runs, so its angle changes after one frame, then
		// stays fixed once the sync ends.
		Run("click button_cloud", "click button_sync");
		Run("frames 1");
		Assert.NotEqual(z, indicator.localEulerAngles.z);
		z = indicator.localEulerAngles.z;
		Run("frames 5");
		Assert.Equal(z, indicator.localEulerAngles.z);

		Run("click button_customize", "frames 20", "click color_selection_3");
		// Picking a paint colour pushes its index at once.
		Assert.Equal(3, Cloud("color"));
		Level(90, 0);
		Win();
		// Winning 90_0 unlocks 90_1; the skip there spends one right (2 to 1) and unlocks 90_2,
		// which is why theme_90 reads 2.
		Run("click button_next", "seconds 5", "touch game_truck_bonus game_prop_23_duba_sade", "frames 30", "click button_skip", "frames 30");
		Assert.Equal(2, Cloud("theme_90"));
		Restart();   // what reached the cloud: the skip's sync took the level staged before it
		Assert.Equal(1, Cloud("sright"));
		Assert.Equal(1, Cloud("theme_90"));
	}

	[Fact]
	public void WithTheCloudOffOrAfterSignOutNothingIsPushed()
	{
		StartToMenu();
		Run("click button_cloud_tip", "click cloud_ask_yes", "frames 200", "click button_signout", "frames 5");
		// Signing out turns cloud saving off.
		Assert.Equal(0, PlayerPrefs.GetInt("cloud_status"));
		Level(0, 0);
		Win();
		Run("click button_next", "frames 30");
		// The win still unlocks 0_1 locally while theme_0 in the cloud stays 0.
		Assert.Equal(1, PlayerPrefs.GetInt("0_1"));
		Assert.Equal(0, Cloud("theme_0"));
	}

	[Fact]
	public void SignOutAndInShowTheServicesPlayerAchievementsOpenAndTheFifthLevelIsReported()
	{
		StartToMenu();
		Run("seconds 2");
		Assert.Equal("Player", Text("player_name"));
		UITexture avatar = GameObject.Find("avatar").GetComponent<UITexture>();
		Texture first = avatar.mainTexture;
		Assert.NotNull(first);
		Run("click button_signout", "frames 5");
		Assert.True(Active("button_signin") && !Active("online_container"));
		// Sign-out removes the stored player name, and GAME_PLAYER_NAME supplies the name for the
		// next sign-in.
		Assert.False(PlayerPrefs.HasKey("Gamecenter_Name"));
		Environment.SetEnvironmentVariable("GAME_PLAYER_NAME", "Ayla");
		try { Run("click button_signin", "seconds 3"); }
		finally { Environment.SetEnvironmentVariable("GAME_PLAYER_NAME", null); }
		Assert.Equal("Ayla", Text("player_name"));
		// Signing in again replaces the avatar with a new texture object.
		Assert.NotSame(first, avatar.mainTexture);

		Level(0, 3);
		Win();
		// Index 3, the fourth level, reports nothing; index 4, the fifth, reports the achievement
		// at 100% and stores its flag.
		Assert.DoesNotContain("ReportProgressWithGlobalID", output.ToString());
		Run("click button_next", "seconds 5");
		Win();
		Assert.Contains("ReportProgressWithGlobalID first_5_level_completed 100%", output.ToString());
		Assert.Equal(1, PlayerPrefs.GetInt("first_5_level_completed"));
		Run("click button_menu", "frames 60", "click button_achievements", "frames 2");
		Assert.Contains("ShowAchievementsUI (1 achievements reported)", output.ToString());
		Assert.Contains("Achievements view dismissed.", output.ToString());
	}

	[Fact]
	public void SignedOutTheFifthLevelIsNotReported()
	{
		StartToMenu();
		Run("click button_signout", "frames 5");
		Level(0, 4);
		Win();
		Assert.DoesNotContain("ReportProgressWithGlobalID", output.ToString());
	}

	[Fact]
	public void AtStartFacebookIsActivatedFirebaseLogsTheLoginAndScreenAndTheRateDialogAsksItsDelegate()
	{
		StartToMenu();
		// Waits up to 2000 ms of real time, because the login event may be logged after
		// StartToMenu returns.
		Assert.True(System.Threading.SpinWait.SpinUntil(() => output.ToString().Contains("Firebase: LogEvent login"), 2000));
		string log = output.ToString();
		// Initialisation must be logged before activation.
		Assert.True(log.IndexOf("Facebook: FB.Init") < log.IndexOf("Facebook: FB.ActivateApp"));
		Assert.Contains("Firebase: SetCurrentScreen anamenu", log);
		Assert.Contains("NativePlugins: RateMyApp dialog: My own localised message", log);
	}
}
