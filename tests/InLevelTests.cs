/*
 * Drives single levels through the host shell and checks what happens inside them: control
 * schemes, the reverse gear and its sensor display, cameras, moving props, the level tester
 * download, the orbit tutorial, developer test scenes and the level editor. Most tests open a
 * level with the base class helpers, then issue clicks, presses, triggers and frame or second
 * advances. They assert on scene objects, PlayerPrefs, the console output the base class captures,
 * and files under the per-test data path. Two tests start a loopback HTTP server and point the
 * tester at it through an environment variable, which they clear again in finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using NWH.VehiclePhysics;
using UnityEngine;
using Xunit;

public class InLevelTests : GameTest
{
	/// <summary>
	/// Each access reads the static instance afresh, so after a scene reload it gives whatever car
	/// that field then holds.
	/// </summary>
	static VehicleController Car => VehicleController.controllerInstance;
	/// <summary>
	/// GameObject.Find returns null when no active object has the name, so a missing object fails
	/// the test here with a null reference.
	/// </summary>
	static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
	static GameObject Part(string prop, string child) => GameObject.Find(prop).Child(child);
	/// <summary>
	/// Builds a trigger command for the car entering a prop; Enter("platform_1") gives "trigger
	/// car_collider game_prop_platform_1_has_parameter", and prefixing "un" turns it into the
	/// matching exit command.
	/// </summary>
	static string Enter(string prop) => "trigger car_collider game_prop_" + prop + "_has_parameter";
	/// <summary>
	/// Path of a shipped theme 0 level; LevelFile(2) ends in Resources/levels/0/2.bytes, and tests
	/// compare downloaded files against it.
	/// </summary>
	static string LevelFile(int l) => Path.Combine(Application.dataPath, "Resources", "levels", "0", l + ".bytes");

	[Fact]
	public void EachSavedSchemeTurnsOnItsLayoutWhichSteersThrottlesAndBrakes()
	{
		PlayerPrefs.SetFloat("tilt_sense", 0.5f);
		OpenLevel(0, 0);
		// The two arrays pair by index: scheme i must show layout i and hide every other, so
		// "tilt" at index 4 expects only AccTwoButtonWithGear_left.
		string[] schemes = { "left", "right", "twobuttonleft", "twobuttonright", "tilt", "tiltright", "gamepad" };
		string[] layouts = { "Wheel2ButtonWithGear_left", "Wheel2ButtonWithGear_right", "TwoButtonWithGear_left", "TwoButtonWithGear_right",
			"AccTwoButtonWithGear_left", "AccTwoButtonWithGear_right", "Gamepad" };
		for (int i = 0; i < schemes.Length; i++)
		{
			PlayerPrefs.SetString("car_control", schemes[i]);
			// The level is loaded again after each car_control change so the new scheme is picked
			// up at level start.
			Run("load Scenes/0/0_0", "seconds 5");
			for (int j = 0; j < layouts.Length; j++) Assert.Equal(i == j, Active(layouts[j]));
			// Indices 0–1 are wheel layouts, 2–3 two-button, 4–5 tilt and 6 the gamepad, and each
			// group gets its own steering check.
			if (i < 2)
			{
				// A 100-pixel drag is expected to give a quarter of full steering and turn the
				// wheel a quarter turn, read back in 0–360 form as 270.
				Run("press steering_wheel", "drag steering_wheel 100 0", "frames 2");
				Assert.Equal(0.25f, Car.input.Horizontal, 2);
				Assert.Equal(270f, GameObject.Find("steering_wheel").transform.eulerAngles.z, 1);
				// The 20 frames give the released wheel time to return to centre and the steering
				// input to fall back to 0.
				Run("release steering_wheel", "frames 20");
				Assert.Equal(0f, Car.input.Horizontal);
				Assert.Equal(0f, GameObject.Find("steering_wheel").transform.eulerAngles.z, 1);
			}
			else if (i < 4)
			{
				// Button steering ramps rather than jumping: after 10 frames it is only above 0.2,
				// and holding the other button for 50 frames reaches a full -1.
				Run("press button_right", "frames 10");
				Assert.True(Car.input.Horizontal > 0.2f);
				Run("release button_right", "press button_left", "frames 50");
				Assert.Equal(-1f, Car.input.Horizontal);
				Run("release button_left");
			}
			else if (i < 6)
			{
				// Tilt is expected to map to steering within a single frame, with no ramp.
				Run("tilt 0.3 0 0", "frames 1");
				Assert.Equal(0.3f, Car.input.Horizontal, 3);
				Run("tilt 0 0 0");
			}
			else
			{
				// The expected values pair the left stick x with steering, the right stick with
				// throttle, A with reverse gear and X with forward gear.
				Run("pad axis LeftStick -0.5 0", "pad axis RightStick -1 0", "pad button A", "frames 1");
				Assert.Equal((-0.5f, 1f, -1), (Car.input.Horizontal, Car.input.Vertical, Car.transmission.Gear));
				Run("pad axis LeftStick 0 0", "pad axis RightStick 0 0", "pad button X", "frames 1");
				Assert.Equal(1, Car.transmission.Gear);
				// Skips the on-screen pedal checks below for the gamepad scheme.
				continue;
			}
			Run("press button_gas", "frames 2");
			Assert.Equal(1f, Car.input.Vertical);
			Run("release button_gas", "press button_brake", "frames 2");
			// The brake button is expected to drop throttle to 0 and set both the handbrake and
			// the brakes.
			Assert.Equal((0f, 1f, true), (Car.input.Vertical, Car.input.Handbrake, Car.brakes.Active));
			Run("release button_brake", "frames 2");
			Assert.False(Car.brakes.Active);
		}
	}

	[Fact]
	public void TheGearShiftsToReverseWhereSolidObstaclesAtTheSensorsLightTheBars()
	{
		OpenLevel(0, 0);
		var ui = Get<CarReverseSensorUIController>("reverse_sensor_ui");
		Run("press button_gear", "frames 2", "release button_gear");
		Assert.Equal((-1, "gear_r"), (Car.transmission.Gear, Get<UISprite>("button_gear").spriteName));
		Assert.True(Active("reverse_sensors") && Active("reverse_sensor_display"));
		// A sensor touching the finish leaves the display at "-.-", so the finish does not count
		// as an obstacle.
		Run("trigger sensor_left_2 game_finish");
		Assert.Equal("-.-", ui.indicatorText.text);
		// A wall at left sensor 3 reads 0.6 and picks the beep_2 clip. The first three bars turn
		// green, the fourth yellow and the fifth stays passive.
		Run("trigger sensor_left_3 game_prop_15_beton_duvar");
		Assert.Equal(("0.6", ui.beep_2, true), (ui.indicatorText.text, ui.beep.clip, ui.beep.isPlaying));
		Assert.Equal(new[] { Color.green, Color.green, Color.green, Color.yellow, ui.passiveColor }, ui.leftSprites.Take(5).Select(s => s.color));
		// Entering and leaving with the finish and with duba_sade at the same sensor must not
		// change or clear the 0.6 reading the wall holds.
		Run("trigger sensor_left_3 game_finish", "untrigger sensor_left_3 game_finish", "trigger sensor_left_3 game_prop_23_duba_sade", "untrigger sensor_left_3 game_prop_23_duba_sade");
		Assert.Equal("0.6", ui.indicatorText.text);
		// A wall at right sensor 6 reads 0.0 and turns that bar red while left sensor 3 is still
		// blocked, so the display follows the closer obstacle.
		Run("trigger sensor_right_6 game_prop_15_beton_duvar");
		Assert.Equal(("0.0", ui.beep_4, Color.red), (ui.indicatorText.text, ui.beep.clip, ui.rightSprites[6].color));
		// Only after both obstacles leave does the display return to "-.-" and the beep stop.
		Run("untrigger sensor_right_6 game_prop_15_beton_duvar", "untrigger sensor_left_3 game_prop_15_beton_duvar");
		Assert.Equal(("-.-", false), (ui.indicatorText.text, ui.beep.isPlaying));
		Run("press button_gear", "frames 2", "release button_gear");
		Assert.Equal((1, "gear_d"), (Car.transmission.Gear, Get<UISprite>("button_gear").spriteName));
		Assert.False(Active("reverse_sensors") || Active("reverse_sensor_display"));
	}

	[Fact]
	public void TheCameraButtonCyclesTheCamerasTheChoiceSurvivesARetryAndTheInteriorCameraShowsTheInterior()
	{
		OpenLevel(0, 0);
		var follow = Get<SmoothFollowC>("camera_1");
		Assert.Same(GameObject.Find("game_truck_coop").transform, follow.target);
		// Once disableCam is called, moving the target 5 units forward must leave the follow
		// camera where it was.
		follow.disableCam();
		Vector3 at = follow.transform.position;
		follow.target.position += new Vector3(0, 0, 5);
		Run("frames 10");
		Assert.Equal(at, follow.transform.position);
		// The camera button cycles 1→2→3→4 and back to 1; camera_8 is never part of the cycle.
		string[] clicks = { "camera_2", "camera_3", "camera_4", "camera_1", "camera_2", "camera_3" };
		foreach (var cam in clicks)
		{
			Run("click button_camera", "frames 1");
			// Exactly one of the five cameras is active after each click.
			Assert.Equal(new[] { cam }, new[] { "camera_1", "camera_2", "camera_3", "camera_4", "camera_8" }.Where(Active));
		}
		// After a retry the last chosen camera, camera_3, stays selected and its label reads "3".
		Run("click button_pause", "click button_restart", "frames 30", "seconds 5");
		Assert.True(Active("camera_3") && !Active("camera_1"));
		Assert.Equal("3", Get<UILabel>("camera_text").text);
		Assert.False(Active("interior"));
		// The camera_8 button switches to the interior camera outside the cycle and records index
		// 8 in StaticManager.
		Run("click button_camera_8", "frames 1");
		Assert.True(Active("InteriorCam") && Active("interior") && !Active("camera_3"));
		Assert.Equal(8, StaticManager.cameraIndex);
	}

	[Fact]
	public void PropsMoveWithTheirLevelTimingsPlatformsOneAndFourCarryTheCarAndTheFinishLightTurns()
	{
		OpenLevel(0, 2);
		var p1 = Get<Platform_1_Controller>("game_prop_platform_1_has_parameter");
		// Platform 1 timings come from level 0_2's data: 2 s total animation, 1 s before the first
		// activation, 2 s wait between sequences.
		Assert.Equal((2f, 1f, 2f), (p1.time_animation_total, p1.time_seqs_first_activation, p1.time_seq_wait));
		var buoy = Part("game_prop_22_duba_isildak_has_parameter", "flare").GetComponent<LensFlare>();
		var buoy2 = Part("game_prop_22_duba_isildak_2_has_parameter", "flare").GetComponent<LensFlare>();
		var mine = Part("game_prop_12_mayin", "panel").GetComponent<Renderer>().material;
		Transform box = GameObject.Find("game_prop_57_kalkan_bariyer_tek_has_parameter").transform, bar = GameObject.Find("game_prop_57_kalkan_bariyer_uzun_has_parameter").transform;
		// Over 200 frames these track each light's lowest brightness, the barriers' highest y and
		// every red value of the mine panel. dim2[i / 100] keeps frames 0–99 in slot 0 and 100–199
		// in slot 1.
		float dim = 1, box_y = 0, bar_y = 0; float[] dim2 = { 1, 1 }; var mineColors = new System.Collections.Generic.HashSet<float>();
		// The gate is entered through its child trigger, giving "trigger car_collider
		// game_prop_31_oto_kapi_has_parameter/gate_trigger".
		Run(Enter("platform_2"), Enter("platform_3"), Enter("31_oto_kapi") + "/gate_trigger");
		for (int i = 0; i < 200; i++)
		{
			// At i = 100 the truck touches the second light instead of advancing a frame, so that
			// light should stay at full brightness before and dim only afterwards.
			Run(i == 100 ? "trigger game_truck_coop game_prop_22_duba_isildak_2_has_parameter" : "frames 1");
			dim = Math.Min(dim, buoy.brightness); dim2[i / 100] = Math.Min(dim2[i / 100], buoy2.brightness);
			box_y = Math.Max(box_y, box.position.y); bar_y = Math.Max(bar_y, bar.position.y); mineColors.Add(mine.color.r);
		}
		Assert.True(dim < 0.9f && dim2[0] == 1f && dim2[1] < 0.9f);
		Assert.Equal(0.501f, box_y, 3);
		Assert.Equal(0.728f, bar_y, 3);
		// The mine panel's red channel takes only the values 0 and 1, so it switches between two
		// colours rather than fading.
		Assert.Equal(new[] { 0f, 1f }, mineColors.OrderBy(c => c));
		Assert.Equal(1.289f, Part("game_prop_platform_2_has_parameter", "panel").transform.localPosition.y, 3);
		Assert.Equal(-0.889f, Part("game_prop_platform_3_has_parameter", "panel").transform.localPosition.y, 3);
		Assert.Equal(285f, Part("game_prop_31_oto_kapi_has_parameter", "direk").transform.localEulerAngles.z, 1);

		var car = GameObject.Find("game_truck_coop").transform;
		var countdown = Part("game_prop_platform_1_has_parameter", "countdown").GetComponent<SpriteRenderer>();
		// Standing on platform 1 for 4.5 s carries the car to z 3.12, with camera_1 following 7
		// units behind.
		Run(Enter("platform_1"), "seconds 4.5");
		Assert.Equal(3.12f, car.position.z, 2);
		Assert.Equal(car.position.z - 7, GameObject.Find("camera_1").transform.position.z, 2);
		Assert.Equal(("countdown_5", Color.green), (countdown.sprite.name, countdown.color));
		// Leaving and re-entering platform 1 is expected to show countdown_1 after 0.3 s.
		Run("un" + Enter("platform_1"), Enter("platform_1"), "seconds 0.3");
		Assert.Equal("countdown_1", countdown.sprite.name);
		Run("seconds 3.7");
		Assert.Equal(1.41f, Part("game_prop_platform_1_has_parameter", "panel").transform.localPosition.z, 2);
		// Platform 4 carries the car sideways, to x 3.35 after 4.5 s.
		Run("un" + Enter("platform_1"), Enter("platform_4"), "seconds 4.5");
		Assert.Equal(3.35f, car.position.x, 2);
		// After a reload the car leaves platform 4 after 1 s, and its x must then stay put for 4
		// s: a car off the platform is not carried.
		Run("load Scenes/0/0_2", "seconds 5", Enter("platform_4"), "seconds 1", "un" + Enter("platform_4"));
		car = GameObject.Find("game_truck_coop").transform;
		float x = car.position.x;
		Run("seconds 4");
		Assert.Equal(x, car.position.x, 2);

		// After a win the start/stop light cone becomes active, and its y rotation changes between
		// frames.
		Run("trigger car_collider game_finish", "frames 30");
		var cone = Part("game_prop_30_start_stop_isildak", "light_cone");
		float angle = cone.transform.eulerAngles.y;
		Run("frames 5");
		Assert.True(cone.activeSelf && cone.transform.eulerAngles.y != angle);
	}

	[Fact]
	public void TheLevelTesterDownloadsItsFileAndPlaysItThenMenuReturnsAndClearDeletesTheFile()
	{
		// The server answers with level 0's file, so the downloaded test.bytes can be compared
		// against it byte for byte as text.
		var server = Serve(File.ReadAllBytes(LevelFile(0)));
		try
		{
			StartGame();
			Run("load level_loader_test", "frames 2", "click button_download", "wait 5");
			Assert.Equal("level_loader_0", Scene);
			Assert.Equal(File.ReadAllText(LevelFile(0)), File.ReadAllText(Path.Combine(dataPath, "test.bytes")));
			// In the tester level the camera button behaves as in normal levels: camera 2, with
			// its label green and bold.
			Run("frames 20", "click button_camera", "frames 1");
			Assert.Equal(("2", Color.green, FontStyle.Bold), (Get<UILabel>("camera_text").text, Get<UILabel>("camera_2_label").color, Get<UILabel>("camera_2_label").fontStyle));
			Run("trigger car_collider game_finish", "frames 30");
			Assert.True(Active("success_page"));
			// The menu button returns to the tester scene rather than the main menu, and clear
			// then deletes the downloaded file.
			Run("click button_menu", "frames 2");
			Assert.Equal("level_loader_test", Scene);
			Run("click button_clear");
			Assert.False(File.Exists(Path.Combine(dataPath, "test.bytes")));
			Assert.Equal("cleared !", Get<UILabel>("label").text);
		}
		finally { server.Stop(); Environment.SetEnvironmentVariable("GAME_LEVEL_TESTER_URL", null); }
	}

	[Fact]
	public void AFailedDownloadKeepsThePreviousFileWhichTheLoaderPlays()
	{
		// Seeds test.bytes with level 2's content before the download, to see whether a failed
		// request leaves it in place.
		File.WriteAllText(Path.Combine(dataPath, "test.bytes"), File.ReadAllText(LevelFile(2)));
		// Starting and at once stopping the server leaves the environment variable pointing at a
		// port with no listener, so the download fails.
		Serve(new byte[0]).Stop();
		try
		{
			StartGame();
			Run("load level_loader_test", "frames 2", "click button_download", "wait 5", "frames 5");
			Assert.Equal("level_loader_0", Scene);
			Assert.Contains("LOGLA:WWW Error", output.ToString());
			// platform_1 is part of level 2, so its presence shows the loader played the
			// pre-seeded file.
			Assert.True(Active("game_prop_platform_1_has_parameter"));
		}
		finally { Environment.SetEnvironmentVariable("GAME_LEVEL_TESTER_URL", null); }
	}

	// A loopback server on a free port that answers with body; GAME_LEVEL_TESTER_URL points the tester at it.
	static HttpListener Serve(byte[] body)
	{
		// Binding to port 0 makes the system pick a free port; the probe is stopped so the
		// HttpListener can take that port number.
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
		probe.Stop();
		var l = new HttpListener();
		l.Prefixes.Add(url);
		l.Start();
		// Answers every request with body whatever its path. Stopping the listener makes
		// GetContext throw, and the catch ends the loop.
		Task.Run(() => { try { while (true) { var c = l.GetContext(); c.Response.OutputStream.Write(body); c.Response.Close(); } } catch (Exception) { } });
		Environment.SetEnvironmentVariable("GAME_LEVEL_TESTER_URL", url + "test.bytes");
		return l;
	}

	[Fact]
	public void TheOrbitTutorialHidesTheHudMovesTheOrbitCameraThenReturnsTheHudAndTheOrbitButtonToggles()
	{
		OpenLevel(0, 0);
		// Choosing camera_8 starts the orbit tutorial, which hides the HUD and the car controller.
		Run("click button_camera_8", "frames 2");
		Assert.False(Active("hud") || Active("UserCarController"));
		Run("seconds 20");
		// Collects the view points from the captured log; 24 is the length of "CameraOrbit: view
		// point ", so only the number after it is kept.
		var points = output.ToString().Split('\n').Where(l => l.StartsWith("CameraOrbit: view point ")).Select(l => l.Trim().Substring(24));
		Assert.Equal("7 5 4 6 9 8 9 10", string.Join(" ", points));
		Assert.True(Active("hud") && Active("UserCarController") && !Active("orbit_tutorial_steps"));
		// Finishing the tutorial saves orbitCamTutorial as 1.
		Assert.Equal(1, PlayerPrefs.GetInt("orbitCamTutorial"));
		var orbit = Get<bl_CameraOrbit>("InteriorCam");
		// The free-rotate button toggles the orbit script, and its label shows "E" when enabled
		// and "D" when disabled.
		Run("click button_free_rotate");
		Assert.Equal((true, "E"), (orbit.enabled, Get<OrbitUIHelper>("button_free_rotate").label.text));
		Run("click button_free_rotate");
		Assert.Equal((false, "D"), (orbit.enabled, Get<OrbitUIHelper>("button_free_rotate").label.text));

		// Skipped during step two: the zoom steps still to come don't run.
		PlayerPrefs.SetInt("orbitCamTutorial", 0);
		// With the flag reset, 12 s into the tutorial it is at step 2.
		Run("load Scenes/0/0_0", "seconds 5", "click button_camera_8", "seconds 12");
		Assert.True(Active("orbit_step_2"));
		Run("click button_orbit_skip");
		// Only output written after the skip is checked, so view points logged before it don't
		// count.
		int skipped = output.ToString().Length;
		Run("seconds 5");
		Assert.DoesNotContain("CameraOrbit: view point", output.ToString().Substring(skipped));
		Assert.False(Active("orbit_tutorial_steps"));
	}

	[Fact]
	public void TheDeveloperTestScenesButtonsDoWhatTheirCodeSaysAndNoSceneReachesTheDeveloperUnlock()
	{
		StartGame();
		// "gui" commands press the scene's buttons by their caption, and the checks below look for
		// each button's log line in the captured output.
		Run("load PluginsTestScene", "frames 3", "gui Show Admob Intersitial", "frames 3", "gui Init Admob Rewarded", "frames 3",
			"gui Show Admob rewarded", "frames 3", "gui Init Unity Rewarded", "frames 3", "gui Show Unity Rewarded", "frames 3");
		foreach (var s in new[] { "shown intersitial", "HandleInterstitialClosed", "show rewarded admob", "HandleRewardBasedVideoRewarded", "Video completed" })
			Assert.Contains(s, output.ToString());
		var cloud = NPBinding.CloudServices;
		// In CloudManagerTest, ekle then set saves level 0_1 unlocked locally and theme_0 as 1 in
		// cloud storage.
		Run("load CloudManagerTest", "frames 2", "click button_ekle", "click button_set");
		Assert.Equal((1, 1L), (PlayerPrefs.GetInt("0_1"), cloud.GetLong("theme_0")));
		// Two ekle clicks and one eksilt in CloudManagerTest3 are expected to leave sright at 1,
		// both locally and in the cloud.
		Run("load CloudManagerTest3", "frames 2", "click button_ekle", "click button_ekle", "click button_eksilt", "click button_set");
		Assert.Equal((1, 1L), (PlayerPrefs.GetInt("sright"), cloud.GetLong("sright")));
		Run("load CloudManagerTest2", "frames 2");
		Assert.Equal(PlayerPrefs.GetInt("sright").ToString(), Get<UILabel>("srights").text);
		// The delete button resets the cloud theme_0 value to 0.
		Run("click button_cloud_delete");
		Assert.Equal(0L, cloud.GetLong("theme_0"));
		Run("load AchievementTester", "frames 2", "key T", "frames 1", "keyup T", "frames 2");
		Assert.Contains("GID= theme_2_unlocked finished successfully", output.ToString());
		// AvatarTest loads avatar.png from the data path, and the texture it shows must be 2 wide.
		File.WriteAllBytes(Path.Combine(dataPath, "avatar.png"), new byte[] { 0x89, 0x50, 0x4E, 0x47, 13, 10, 26, 10, 0, 0, 0, 13, 0x49, 0x48, 0x44, 0x52, 0, 0, 0, 2, 0, 0, 0, 3, 8, 6, 0, 0, 0 });
		Run("load AvatarTest", "seconds 3");
		Assert.Equal(2, Get<UITexture>("avatar").material.mainTexture.width);
		Run("load NewTestUnityAds", "click button_load_ad", "frames 2", "click button_show_ad");
		Assert.Contains("UnityAds: Advertisement.Show", output.ToString());
		// Loading DevUnlocker leaves NewTestUnityAds as the active scene, and no DevUnlocker
		// component exists anywhere.
		Run("load DevUnlocker");
		Assert.Equal("NewTestUnityAds", Scene);
		Assert.Empty(UnityEngine.Object.FindObjectsOfType(typeof(DevUnlocker)));
	}

	[Fact]
	public void TheEditorSnapshotsTheLevelRebuildsItRoundTripsItsXmlAndKeepsALevelListFile()
	{
		StartGame();
		// Levels 0_0 to 0_2 are unlocked so the editor commands can load each of them.
		for (int l = 0; l < 3; l++) PlayerPrefs.SetInt("0_" + l, 1);
		// LevelSaveToVar snapshots the open level into levelData, one entry per Scene_Contents
		// child, along with each prop's timings.
		Run("load Scenes/0/0_2", "frames 1", "send SceneActivator SceneActivator LevelSaveToVar");
		var data = Get<SceneContainer>("SceneActivator").levelData;
		Assert.Equal((GameObject.Find("Scene_Contents").transform.childCount, "1"), (data.levelProps.Count, data.levelNumber));
		Assert.Equal(2f, data.levelProps.Single(p => p.name == "game_prop_platform_1_has_parameter").time_seq_wait);
		// ToXML writes level.xml to the data path, and LoadFromText reads it into a new levelData
		// object; the check below compares the file with that object's XML.
		Run("send SceneActivator LevelEditor ToXML", "send SceneActivator LevelEditor LoadFromText");
		var read = Get<SceneContainer>("SceneActivator").levelData;
		Assert.NotSame(data, read);
		Assert.Equal(File.ReadAllText(Path.Combine(dataPath, "level.xml")), read.ToXML());
		// LevelLoad rebuilds the level from the data, and both rebuilt platform controllers carry
		// a 2 s wait.
		Run("send SceneActivator SceneActivator LevelLoad");
		var platforms = UnityEngine.Object.FindObjectsOfType(typeof(Platform_1_Controller)).Cast<Platform_1_Controller>();
		Assert.Equal(new[] { 2f, 2f }, platforms.Select(p => p.time_seq_wait));

		// Entries starting with "load" are scene loads and pass through as they are; every other
		// entry becomes a LevelEditor message on SceneActivator.
		Run(new[] { "Load", "Insert", "Save", "load Scenes/0/0_1", "Load", "Insert", "Save", "load Scenes/0/0_0", "Load", "Insert", "Up 1", "Down 0", "Delete 0" }
			.Select(b => b.StartsWith("load") ? b : "send SceneActivator LevelEditor " + b).ToArray());
		// Level list states logged after the saves and reorders: the first save logs "[ #1]", the
		// next two each add a level, and Up and Down swap the two entries.
		foreach (var list in new[] { "[ #1]", "[level_0_1 #1]", "[level_0_1 #1, level_0_0 #0]", "[level_0_0 #0, level_0_1 #1]" })
			Assert.Contains("level list " + list, output.ToString());
		// After the final Delete 0, the list file read back holds only level_0_0.
		var file = LevelsContainer.LoadFromText(File.ReadAllText(Path.Combine(dataPath, "LevelList_0.xml")));
		Assert.Equal(new[] { "level_0_0" }, file.Levels.Select(l => l.Name));
	}
}
