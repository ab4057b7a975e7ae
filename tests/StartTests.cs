/*
 * Plays one first start from the splash quality choice through the menu into level 0_0, checks
 * that the car's controller is the static instance and its engine runs, returns to the menu and
 * checks that a locked scene is refused. After a restart the saved choice sends the game straight
 * to the menu.
 */
using NWH.VehiclePhysics;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void SplashThroughTheFirstRunMenuToALevelWithItsCarThenASecondStartSkipsTheQualityChoice()
	{
		StartGame();
		Run("frames 50");
		Assert.Equal("splash", Scene);
		Run("click button_quality_hi", "click button_next", "frames 100");
		Assert.Equal("anamenu", Scene);
		Run("click button_start", "frames 20", "click button_theme_1_start", "frames 40", "click 0_0", "frames 100");
		Assert.Equal("0_0", Scene);
		GameObject car = GameObject.Find("game_truck_coop");
		Assert.NotNull(car);
		Assert.Same(car.GetComponent<VehicleController>(), VehicleController.controllerInstance);
		Assert.NotNull(GameObject.Find("game_finish"));
		Run("seconds 5");
		Assert.True(VehicleController.controllerInstance.engine.IsRunning);
		Assert.DoesNotContain("Exception", output.ToString());
		Assert.NotNull(GameObject.Find("button_gas"));
		Run("click button_pause", "click button_menu", "frames 60");
		Assert.Equal("anamenu", Scene);
		// Scene 2_0 is still locked, so the load is refused with an error and the menu stays open.
		Run("load Scenes/2/2_0", "frames 5");
		Assert.Contains("error: Scenes/2/2_0 is locked", output.ToString());
		Assert.Equal("anamenu", Scene);

		Restart();
		StartGame();
		Run("frames 100");
		Assert.Equal("anamenu", Scene);
	}
}
