// Stand-in for the VoxelBusters Native Plugins settings (NPSettings): the achievement and leaderboard metadata and the
// RateMyApp message that the game's scripts read. Not VoxelBusters' code.
namespace VoxelBusters.NativePlugins
{
	public static class NPSettings
	{
		public static GameServicesSettings GameServicesSettings { get; } = new GameServicesSettings();
		public static UtilitySettings Utility { get; } = new UtilitySettings();
	}

	public class GameServicesSettings
	{
		// The achievements the game reports (GameManager, GameServicesHelper, NewIAPManager, AchievementTester).
		static readonly string[] achievementIds =
		{
			"first_5_level_completed", "theme_2_unlocked", "theme_3_unlocked", "theme_4_unlocked",
			"theme_5_unlocked", "theme_6_unlocked", "theme_7_unlocked",
		};

		internal GameServicesSettings()
		{
			AchievementMetadataCollection = System.Array.ConvertAll(achievementIds, id => new AchievementMetadata(id));
			LeaderboardMetadataCollection = new LeaderboardMetadata[0];
		}

		public AchievementMetadata[] AchievementMetadataCollection { get; private set; }
		public LeaderboardMetadata[] LeaderboardMetadataCollection { get; private set; }
	}

	public class AchievementMetadata
	{
		internal AchievementMetadata(string globalId) { GlobalID = globalId; }

		public string GlobalID { get; private set; }
	}

	public class LeaderboardMetadata
	{
		internal LeaderboardMetadata(string globalId) { GlobalID = globalId; }

		public string GlobalID { get; private set; }
	}

	public class UtilitySettings
	{
		internal UtilitySettings() { }

		public RateMyAppSettings RateMyApp { get; } = new RateMyAppSettings();
	}

	public class RateMyAppSettings
	{
		internal RateMyAppSettings() { }

		public string Message { get; set; } = "Would you like to rate this game?";
	}
}
