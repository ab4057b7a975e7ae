/*
 * Plays levels through the shell and checks how they end: winning at the finish, which colliders
 * the finish and the crash handling ignore, crash rights running out, retry and menu, skip rights,
 * mines and tester mode. Each test opens a level with the base helpers, then asserts on the active
 * scene, the success and fail pages, StaticManager fields and PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class LevelFlowTests : GameTest
{
	[Fact]
	public void ParkingInTheFinishWinsAndNextOpensTheNextLevelNowUnlocked()
	{
		OpenLevel(0, 0);
		Assert.Equal(0, PlayerPrefs.GetInt("0_1"));
		Run("trigger car_collider game_finish", "frames 30");
		Assert.True(Active("success_page"));
		// A win counts one play in game_play_count.
		Assert.Equal(1, PlayerPrefs.GetInt("game_play_count"));
		Run("click button_next", "frames 30");
		// Next loads 0_1, saves it as unlocked and stores it as load_level, so quick start resumes
		// there.
		Assert.Equal("0_1", Scene);
		Assert.Equal(1, PlayerPrefs.GetInt("0_1"));
		Assert.Equal(1, PlayerPrefs.GetInt("load_level"));
	}

	[Fact]
	public void TheFinishIgnoresWhatIsNotTheCarAndAnEndedLevel()
	{
		OpenLevel(0, 0);
		// A prop reaching the finish is not a win; only car_collider counts.
		Run("trigger game_prop_23_duba_sade game_finish", "frames 30");
		Assert.False(Active("success_page"));
		// With colider_control cleared the finish ignores even the car.
		GameObject.Find("GameManager").GetComponent<GameManager>().colider_control = false;
		Run("trigger car_collider game_finish", "frames 30");
		Assert.False(Active("success_page"));
	}

	[Fact]
	public void HittingAPropOnThemeZeroUsesTheCrashRightsThenFails()
	{
		OpenLevel(0, 0);
		Assert.Equal("3", GameObject.Find("crash_text").GetComponent<UILabel>().text);
		// Starting from 3 rights, each touch of a wall costs one right and the label follows.
		// Rights at 2, 1 and 0 still don't fail the level; the fourth touch does.
		for (int i = 2; i >= 0; i--)
		{
			Run("touch game_truck_coop game_prop_15_beton_duvar", "untouch game_truck_coop game_prop_15_beton_duvar", "frames 5");
			Assert.Equal(i, StaticManager.crash_right);
			Assert.Equal(i.ToString(), GameObject.Find("crash_text").GetComponent<UILabel>().text);
			Assert.False(Active("fail_page"));
		}
		Run("touch game_truck_coop game_prop_15_beton_duvar", "frames 30");
		Assert.True(Active("fail_page"));
		// The fail records the prop that ended the level.
		Assert.Equal("game_prop_15_beton_duvar", GameObject.Find("GameManager").GetComponent<GameManager>().fail_prop_name);
	}

	[Fact]
	public void TheFinishAndTheCarSpawnAreNotProps()
	{
		OpenLevel(0, 0);
		Run("touch game_truck_coop game_finish", "touch game_truck_coop game_car_spawn", "frames 5");
		Assert.Equal(3, StaticManager.crash_right);
	}

	[Fact]
	public void RetryReloadsTheLevelAndMenuReturnsToTheMenu()
	{
		OpenLevel(0, 0);
		// A retry after a crash reloads 0_0, sets game_restarted and restores all 3 crash rights.
		Run("touch game_truck_coop game_prop_15_beton_duvar", "click button_pause", "click button_restart", "frames 30");
		Assert.Equal("0_0", Scene);
		Assert.True(StaticManager.game_restarted);
		Assert.Equal(3, StaticManager.crash_right);
		Run("seconds 5", "click button_pause", "click button_menu", "frames 30");
		Assert.Equal("anamenu", Scene);
	}

	[Fact]
	public void SkipSpendsARightAndOpensTheNextLevelAndWithoutRightsDoesNothing()
	{
		// Theme 90 uses the bonus truck. A skip costs one right, 5 to 4, from the first-run
		// default of 5.
		OpenLevel(90, 0);
		Run("touch game_truck_bonus game_prop_Container_blue", "frames 30");
		Assert.True(Active("fail_page"));
		Run("click button_skip", "frames 30");
		Assert.Equal(4, PlayerPrefs.GetInt("sright"));
		Assert.Equal("90_1", Scene);

		// With no rights left, skip keeps the scene at 90_1 and load_level at 1.
		PlayerPrefs.SetInt("sright", 0);
		Run("seconds 5", "touch game_truck_bonus game_prop_23_duba_sade", "frames 30", "click button_skip", "frames 30");
		Assert.Equal("90_1", Scene);
		Assert.Equal(1, PlayerPrefs.GetInt("load_level"));
	}

	[Fact]
	public void AMineBlowsUpTheCarThatHitItAndUsesOneRightThenEndsTheLevel()
	{
		OpenLevel(0, 2);
		// A mine applies explosion force to the car that touched it and costs one right (3 to 2),
		// but the level goes on.
		Run("touch game_truck_coop game_prop_12_mayin", "frames 30");
		Assert.Contains("AddExplosionForce game_truck_coop", output.ToString());
		Assert.Equal(2, StaticManager.crash_right);
		Assert.False(Active("fail_page"));
		Run("click button_pause", "click button_restart", "seconds 5");
		// With no rights left, the same mine ends the level.
		StaticManager.crash_right = 0;
		Run("touch game_truck_coop game_prop_12_mayin", "frames 30");
		Assert.True(Active("fail_page"));
	}

	[Fact]
	public void InTesterModeAFailNeitherStopsTheCarNorShowsTheFailPage()
	{
		StartToMenu();
		Run("load level_loader_test", "frames 5");
		// Loading the tester scene turns tester mode on, and the static field stays set when a
		// normal level is loaded afterwards.
		Assert.True(StaticManager.levelTesterMode);
		PlayerPrefs.SetInt("load_theme", 90);
		PlayerPrefs.SetInt("load_level", 0);
		Run("load Scenes/90/90_0", "seconds 5", "touch game_truck_bonus game_prop_Container_blue", "frames 30");
		// The play is still counted even though the fail page is not shown.
		Assert.Equal(1, PlayerPrefs.GetInt("game_play_count"));
		Assert.False(Active("fail_page"));
	}
}
