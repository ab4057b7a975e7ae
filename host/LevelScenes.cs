// Host: the level scenes (what the Unity scene files held). "Scenes/<theme>/<theme>_<level>" for every level the game can open, built as
// a SceneActivator whose SceneContainer holds the level read from Resources/levels/<theme>/<level>.bytes, with the game manager, the
// in-game UI, the cameras, the control layouts and the lights; "level_loader_0" (GameManager loads the level itself: the level tester's
// file in tester mode) and "level_loader_test" (the level tester).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NWH.VehiclePhysics;
using UnityEngine;

public static class LevelScenes
{
	// The themes MainMenuController.OpenLevel and LevelLoader.LoadNextLevel open; their level counts come from LevelLoader.getLevelCount.
	static readonly int[] Themes = { 0, 1, 2, 3, 4, 5, 6, 90 };

	public static void Register()
	{
		foreach (int t in Themes)
			for (int l = 0; l < LevelLoader.getLevelCount(t); l++)
			{
				int theme = t, level = l;
				EngineHost.RegisterScene("Scenes/" + t + "/" + t + "_" + l, () => Level(theme, level));
			}
		EngineHost.RegisterScene("level_loader_0", () => Rig(true));
		EngineHost.RegisterScene("level_loader_test", LevelTester);
	}

	static void Level(int theme, int level)
	{
		var act = Build.Obj("SceneActivator");
		act.AddComponent<SceneActivator>();
		act.AddComponent<SceneContainer>().levelData = LevelData(theme, level);
		act.AddComponent<LevelEditor>();
		Rig(false);
	}

	// The level as the scene held it. A level whose file is not shipped gets a stand-in layout: the car spawn, a cone and the finish.
	static LevelItem LevelData(int theme, int level)
	{
		var file = Resources.Load<TextAsset>("levels/" + theme + "/" + level);
		if (file != null) return LevelItem.LoadFromText(file.text);
		Debug.LogWarning("no level file levels/" + theme + "/" + level + ": a stand-in layout (car spawn, cone, finish)");
		var item = new LevelItem { Name = "level_" + theme + "_" + level, theme = theme.ToString(), levelNumber = level.ToString() };
		item.levelProps.Add(Prop("game_car_spawn", 0, 0));
		item.levelProps.Add(Prop("game_prop_23_duba_sade", 2.5f, 10));
		item.levelProps.Add(Prop("game_finish", 0, 20));
		return item;
	}

	static LevelProp Prop(string name, float x, float z)
	{
		return new LevelProp { name = name, p_x = x, p_z = z, s_x = 1, s_y = 1, s_z = 1, lmi = -1, uniq_id = "" };
	}

	// What every level scene holds besides its level: the analytics helper, the game manager, cameras, the in-game UI and the controls
	// (the light and the ad manager's helper come with "Scene_Managers", which SceneActivator adds). loader: the "level_loader_0" scene, which has no
	// SceneActivator (so it holds "Scene_Managers" itself), where GameManager loads the level (b_load_level) and the controls are on at once.
	static void Rig(bool loader)
	{
		if (loader) UnityEngine.Object.Instantiate(Resources.Load("Scene_Managers")).name = "Scene_Managers";

		Build.Add<AnalitcsHelper>("Analitcs");
		var gmo = Build.Obj("GameManager", tag: "GameManager");
		var gm = gmo.AddComponent<GameManager>();
		gm.b_load_level = loader;
		gm.start_animation_animated = loader;
		gm.sound_success = Sound("sound_success", gmo);
		gm.sound_fail = Sound("sound_fail", gmo);
		gm.sound_warning = Sound("sound_warning", gmo);
		gm.sound_brake = Resources.Load<AudioClip>("sounds/brake");
		gm.sound_gear = Resources.Load<AudioClip>("sounds/gear");

		// Cameras: the NWH camera changer cycles 0..3 (SwitchCamera); 4..6 look from the car's pivots; 7 is NWH's follow camera; 8 the interior.
		var cams = Build.Obj("Cameras");
		var changer = Build.Add<CameraChanger>("CameraChanger", cams);
		var selector = Build.Add<GameCameraSelector>("GameCameraSelector", cams, tag: "GameCameraSelector");
		float[] dist = { 7, 10, 4, 14, 0.5f, 0.5f, 8 }, height = { 3, 5, 2, 9, 0.2f, 0.2f, 4 };
		for (int i = 0; i < 7; i++)
		{
			var c = Build.Obj("camera_" + (i + 1), cams, tag: i == 0 ? "MainCamera" : null);
			c.AddComponent<Camera>();
			var f = c.AddComponent<SmoothFollowC>();
			f.distance = dist[i]; f.height = height[i];
			selector.cameras.Add(f);
			changer.vehicleCameras.Add(c);
			gm.allCameras.Add(c);
		}
		gm.scf = selector.cameras[0];
		var follow = Build.Obj("camera_8", cams);
		follow.AddComponent<Camera>();
		follow.AddComponent<CameraFollow>();
		changer.vehicleCameras.Add(follow);
		gm.allCameras.Add(follow);
		gm.InteriorCam = Build.Obj("InteriorCam", cams, false, "orbitcam");
		gm.InteriorCam.AddComponent<Camera>();
		var orbit = gm.InteriorCam.AddComponent<bl_CameraOrbit>();
		orbit.enabled = false;
		changer.vehicleCameras.Add(gm.InteriorCam);
		gm.indoor_camera = gm.InteriorCam;
		gm.InteriorBackCam = Build.Obj("InteriorBackCam", cams, false);
		gm.InteriorBackCam.AddComponent<Camera>();

		// NGUI: the UI root and its camera (UICamera.mainCamera; the touch controls are hit at their world position).
		var uiRoot = Build.Obj("UI Root");
		uiRoot.AddComponent<UIPanel>();
		var uiCam = Build.Obj("Camera", uiRoot);
		uiCam.AddComponent<Camera>();
		uiCam.AddComponent<UICamera>();

		Controls(uiRoot);
		Hud(uiRoot, gm, orbit, loader);
	}

	static AudioSource Sound(string name, GameObject parent)
	{
		var s = Build.Add<AudioSource>(name, parent);
		s.playOnAwake = false;
		return s;
	}

	// The in-game UI: "GameUI" with GameUIManager, its pages, labels and buttons; the start countdown; the crash counter; the reverse
	// sensor display; the orbit camera tutorial. The buttons call GameManager's public methods; "button_next"/"button_skip" send
	// "next"/"skip" to GameUI (GameUIManager's methods of those names).
	static void Hud(GameObject uiRoot, GameManager gm, bl_CameraOrbit orbit, bool loader)
	{
		var gui = Build.Obj("GameUI", uiRoot);
		var ui = gui.AddComponent<GameUIManager>();
		gm.uiManager = ui;

		var hud = Build.Obj("hud", gui);
		var pause = Build.Button("button_pause", hud, (Action)null, loader);
		var camButton = Build.Button("button_camera", hud, () => gm.SwitchCamera(), loader);
		var camText = Build.Label("camera_text", camButton, "1");
		Build.Button("button_camera_8", hud, () => gm.activateInteriorCam());
		var orbitUi = Build.Button("button_free_rotate", hud, (Action)null).AddComponent<OrbitUIHelper>();
		orbitUi.orbitcam = orbit;
		orbitUi.label = Build.Label("label", orbitUi.gameObject, "D");
		EventDelegate.Add(orbitUi.GetComponent<UIButton>().onClick, orbitUi.SwitchStatus);
		Build.Button("button_enable_back_cam", hud, () => gm.InteriorBackCam.SetActive(!gm.InteriorBackCam.activeSelf));
		var levelLabel = Build.Label("level_label", hud, "", false);
		var camLabel = Build.Label("camera_label", hud, "0");
		var camLabels = new UILabel[8];
		for (int i = 0; i < 8; i++) camLabels[i] = Build.Label("camera_" + (i + 1) + "_label", hud, (i + 1).ToString());
		gm.camera_1_label = camLabels[0]; gm.camera_2_label = camLabels[1]; gm.camera_3_label = camLabels[2]; gm.camera_4_label = camLabels[3];
		gm.camera_5_label = camLabels[4]; gm.camera_6_label = camLabels[5]; gm.camera_7_label = camLabels[6]; gm.camera_8_label = camLabels[7];

		// Crash rights (theme 0): the counter and its alert animation (StaticManager.SetCrash, CrashAnimation).
		gm.crashTable = Build.Obj("crash_container", hud);
		var alert = gm.crashTable.AddComponent<CrashAlert>();
		alert.tw = gm.crashTable.AddComponent<TweenScale>();
		alert.tw.enabled = false;
		alert.tw.from = new Vector3(1.5f, 1.5f, 1f);
		alert.tw.duration = 0.5f;
		EventDelegate.Add(alert.tw.onFinished, alert.animDone);
		alert.ps = gm.crashTable.AddComponent<TweenPosition>();
		alert.ps.enabled = false;
		alert.textContainer = Build.Obj("crash_alert_text", gm.crashTable, false);
		Build.Label("label", alert.textContainer, "crash!");
		gm.crashText = Build.Label("crash_text", gm.crashTable, "3");

		// The start countdown: two panels slide away, the level number counts down, then the HUD and the car's controls come on.
		if (!loader)
		{
			var anim = Build.Add<StartAnim>("start_anim", gui);
			anim.gmanager = gm;
			anim.a1 = Build.Obj("start_panel_left", anim.gameObject);
			anim.a2 = Build.Obj("start_panel_right", anim.gameObject);
			anim.button_pause = pause;
			anim.button_cam_select = camButton;
			anim.levelString = Build.Label("start_level", anim.a1);
			anim.levelString2 = Build.Label("start_level_2", anim.a1, "LEVEL");
			anim.levelString3 = Build.Label("start_level_3", anim.a2, "GET READY");
			anim.levelNumber = Build.Label("start_countdown", anim.a2, "3");
			anim.backimage = Build.Obj("start_back", anim.a1).transform;
			anim.backimage2 = Build.Obj("start_back_2", anim.a2).transform;
		}

		// Reverse sensor display (shown while in reverse gear).
		var rs = Build.Add<CarReverseSensorUIController>("reverse_sensor_ui", gui);
		rs.beep = rs.gameObject.AddComponent<AudioSource>();
		rs.beep_1 = Resources.Load<AudioClip>("sounds/beep_1"); rs.beep_2 = Resources.Load<AudioClip>("sounds/beep_2");
		rs.beep_3 = Resources.Load<AudioClip>("sounds/beep_3"); rs.beep_4 = Resources.Load<AudioClip>("sounds/beep_4");
		rs.container = Build.Obj("reverse_sensor_display", rs.gameObject, false);
		rs.indicatorText = Build.Label("reverse_sensor_distance", rs.container, "-.-");
		rs.leftSprites = new System.Collections.Generic.List<UISprite>();
		rs.rightSprites = new System.Collections.Generic.List<UISprite>();
		for (int i = 0; i < 7; i++)
		{
			rs.leftSprites.Add(Build.Sprite("reverse_bar_left_" + i, rs.container, "bar"));
			rs.rightSprites.Add(Build.Sprite("reverse_bar_right_" + i, rs.container, "bar"));
		}

		// Orbit camera tutorial: the interior camera button turns it on (nothing in the scripts does); its steps switch themselves off.
		var tut = Build.Add<OrbitTutorialManager>("orbit_tutorial", gui, false);
		EventDelegate.Add(Build.Child(hud, "button_camera_8").GetComponent<UIButton>().onClick, () => tut.gameObject.SetActive(true));
		tut.gmui = ui;
		tut.move_sprite = Build.Obj("move_sprite", tut.gameObject).AddComponent<UI2DSprite>();
		tut.zoom_sprite = Build.Obj("zoom_sprite", tut.gameObject).AddComponent<UI2DSprite>();
		var seq = Build.Add<Orbit_tutorial_seq_1_controller>("orbit_tutorial_steps", tut.gameObject);
		tut.seq_1 = seq.gameObject;
		seq.gmui = ui;
		seq.label = Build.Label("label", seq.gameObject);
		seq.slabel = Build.Label("step_label", seq.gameObject);
		seq.skipButton = Build.Button("button_orbit_skip", seq.gameObject, () => seq.nextButtton());
		seq.seq_1 = Build.Obj("orbit_step_1", seq.gameObject, false);
		seq.seq_2 = Build.Obj("orbit_step_2", seq.gameObject, false);
		seq.zoom_1 = Build.Obj("orbit_zoom_1", seq.seq_2, false);
		seq.zoom_2 = Build.Obj("orbit_zoom_2", seq.seq_2, false);
		var move = Build.Add<orbit_cam_tutorial_seq_controller>("orbit_move", seq.seq_1);
		move.gameObject.AddComponent<Animator>();
		move.gameObject.AddComponent<ClipEvents>().events.AddRange(new[] { (0f, "prepare"), (1f, "orbit_cam_move_up"),
			(2f, "orbit_cam_move_down"), (3f, "orbit_cam_move_left"), (4f, "orbit_cam_move_right"), (5f, "finish") });
		move.bl = orbit;
		move.label = Build.Label("label", move.gameObject);
		move.controller = seq;

		Pages(gui, ui, gm, levelLabel, camLabel, camText);
	}

	// GameUIManager's pages, labels and buttons. Only one page shows at a time, so pages reuse the button names ("click button_restart").
	static void Pages(GameObject gui, GameUIManager ui, GameManager gm, UILabel levelLabel, UILabel camLabel, UILabel camText)
	{
		ui.level_label = levelLabel.gameObject;
		ui.cameraLabel = camLabel;
		ui.cam_selection_button_text = camText;
		ui.orbitcam = gm.InteriorCam.GetComponent<bl_CameraOrbit>();
		ui.camera_focus_curtain = Build.Button("camera_focus_curtain", gui, () => gm.hideCameraFocusCurtain(), false);
		ui.container_loader = Build.Obj("loader", gui, false);
		Build.Label("label", ui.container_loader, "Loading...");

		var pause = Build.Obj("pause_page", gui, false);
		Build.Button("button_resume", pause, () => pause.SetActive(false));
		Build.Button("button_restart", pause, () => gm.RestartLevel());
		Build.Button("button_menu", pause, () => gm.GotoMainMenu());
		ui.settings_sfx_vol_slider = Build.Slider("settings_sfx_vol_slider", pause);
		ui.settings_sound_vol_slider = Build.Slider("settings_sound_vol_slider", pause);
		EventDelegate.Add(Build.Child(gui, "hud/button_pause").GetComponent<UIButton>().onClick, () => pause.SetActive(true));

		ui.success_page = Build.Obj("success_page", gui, false);
		Build.Label("title", ui.success_page, "Level completed");
		Build.Button("button_next", ui.success_page, () => gui.SendMessage("next"));
		Build.Button("button_restart", ui.success_page, () => gm.RestartLevel());
		Build.Button("button_menu", ui.success_page, () => gm.GotoMainMenu());

		ui.fail_page = Build.Obj("fail_page", gui, false);
		Build.Label("title", ui.fail_page, "Level failed");
		Build.Button("button_restart", ui.fail_page, () => gm.RestartLevel());
		Build.Button("button_menu", ui.fail_page, () => gm.GotoMainMenu());
		Build.Button("button_skip", ui.fail_page, () => gui.SendMessage("skip"));
		ui.skip_label = Build.Label("skip_count", ui.fail_page);
		ui.skip_label.gameObject.AddComponent<SkipLevelLabelUpdater>();
		var tip = Build.Add<InGameSkipTip>("skip_tip", ui.fail_page);
		tip.skipcontainer = Build.Obj("skip_tip_container", tip.gameObject, false);
		tip.label = Build.Label("label", tip.skipcontainer);

		ui.all_levels_finished_page = Build.Obj("all_levels_finished_page", gui, false);
		Build.Label("title", ui.all_levels_finished_page, "All levels completed");
		Build.Button("button_menu", ui.all_levels_finished_page, () => gm.GotoMainMenu());

		var hud = Build.Child(gui, "hud");
		foreach (var b in new[] { "button_pause", "button_camera", "button_camera_8" }) ui.top_buttons.Add(Build.Child(hud, b));
		ui.ui_objects.Add(hud);
		ui.ui_objects.Add(Build.Child(gui.transform.parent.gameObject, "UserCarController"));
	}

	// The control layouts under "UserCarController"; CarControllerSelector turns on the one PlayerPrefs "car_control" names. Each on-screen
	// control is a sprite with a BoxCollider2D tagged as the controllers look for it, at its screen position.
	static void Controls(GameObject uiRoot)
	{
		var uc = Build.Obj("UserCarController", uiRoot);
		var sel = uc.AddComponent<CarControllerSelector>();
		sel.Wheel2ButtonWithGear_left = Wheel("Wheel2ButtonWithGear_left", uc, false, 1);
		sel.Wheel2ButtonWithGear_right = Wheel("Wheel2ButtonWithGear_right", uc, true, 2);
		sel.TwoButtonWithGear_left = TwoButton("TwoButtonWithGear_left", uc, false, 3);
		sel.TwoButtonWithGear_right = TwoButton("TwoButtonWithGear_right", uc, true, 4);
		sel.AccTwoButtonWithGear_left = Tilt("AccTwoButtonWithGear_left", uc, false, 5);
		sel.AccTwoButtonWithGear_right = Tilt("AccTwoButtonWithGear_right", uc, true, 6);
		var pad = Build.Add<ControllerGamePad>("Gamepad", uc, false);
		pad.color_active = Color.green;
		pad.color_passive = Color.white;
		pad.gear_d = Build.Label("gear_d", pad.gameObject, "D");
		pad.gear_r = Build.Label("gear_r", pad.gameObject, "R");
		pad.mini_tutorial = Build.Obj("gamepad_tutorial", pad.gameObject, false);
		sel.Gamepad = pad.gameObject;
	}

	// A touch control: a sprite with a tagged BoxCollider2D at screen position (x, y); mirrored layouts put it on the other side.
	static UISprite Control(string name, GameObject parent, string tag, bool mirror, float x, float y, float w, float h, string sprite)
	{
		var go = Build.Touch(name, parent, mirror ? Screen.width - x : x, y, w, h);
		go.tag = tag;
		var s = go.AddComponent<UISprite>();
		s.spriteName = sprite;
		return s;
	}

	static UISprite Gas(GameObject p, bool m) { var s = Control("button_gas", p, "user_controller_gas", m, 1180, 150, 150, 220, "gas"); s.gameObject.AddComponent<ControllerGas>(); return s; }
	static UISprite Brake(GameObject p, bool m) { var s = Control("button_brake", p, "user_controller_brake", m, 1000, 130, 150, 150, "brake"); s.gameObject.AddComponent<ControllerBrake>(); return s; }
	static UISprite Gear(GameObject p, bool m) => Control("button_gear", p, "user_controller_gear", m, 1180, 420, 120, 120, "gear_d");

	static GameObject Wheel(string name, GameObject parent, bool mirror, int type)
	{
		var c = Build.Add<ControllerSteeringWheel>(name, parent, false);
		c.controltype = type;
		c.steeringWheelSprite = Control("steering_wheel", c.gameObject, "user_controller_steering_wheel", mirror, 220, 220, 320, 320, "wheel");
		c.steeringWheelButton = c.steeringWheelSprite.gameObject;
		c.steeringWheelButton.AddComponent<UITexture>();
		c.steeringWheelButton.AddComponent<SteeringWheelChanger>();
		c.gasSprite = Gas(c.gameObject, mirror); c.gasButton = c.gasSprite.gameObject;
		c.brakeSprite = Brake(c.gameObject, mirror); c.brakeButton = c.brakeSprite.gameObject;
		c.gearSprite = Gear(c.gameObject, mirror); c.gearButton = c.gearSprite.gameObject;
		c.max_steeringAngle = 360;
		c.gear_d = "gear_d"; c.gear_n = "gear_n"; c.gear_r = "gear_r";
		return c.gameObject;
	}

	static GameObject TwoButton(string name, GameObject parent, bool mirror, int type)
	{
		var c = Build.Add<ControllerTwoButton>(name, parent, false);
		c.controltype = type;
		c.leftSprite = Control("button_left", c.gameObject, "user_controller_left", mirror, 110, 150, 160, 160, "left"); c.leftButton = c.leftSprite.gameObject;
		c.rightSprite = Control("button_right", c.gameObject, "user_controller_right", mirror, 300, 150, 160, 160, "right"); c.rightButton = c.rightSprite.gameObject;
		c.gasSprite = Gas(c.gameObject, mirror); c.gasButton = c.gasSprite.gameObject;
		c.brakeSprite = Brake(c.gameObject, mirror); c.brakeButton = c.brakeSprite.gameObject;
		c.gearSprite = Gear(c.gameObject, mirror); c.gearButton = c.gearSprite.gameObject;
		c.steeringAngleIncrement = 2f;
		c.steeringAngleDecrement = 1.5f;
		c.gear_d = "gear_d"; c.gear_n = "gear_n"; c.gear_r = "gear_r";
		return c.gameObject;
	}

	static GameObject Tilt(string name, GameObject parent, bool mirror, int type)
	{
		var c = Build.Add<ControllerTwoButtonAccelerometer>(name, parent, false);
		c.controltype = type;
		c.gasSprite = Gas(c.gameObject, mirror); c.gasButton = c.gasSprite.gameObject;
		c.brakeSprite = Brake(c.gameObject, mirror); c.brakeButton = c.brakeSprite.gameObject;
		c.gearSprite = Gear(c.gameObject, mirror); c.gearButton = c.gearSprite.gameObject;
		c.gear_d = "gear_d"; c.gear_n = "gear_n"; c.gear_r = "gear_r";
		return c.gameObject;
	}

	// The level tester: downloads the level file from its address (env GAME_LEVEL_TESTER_URL) into persistentDataPath/test.bytes, then
	// opens "level_loader_0", which plays it.
	static void LevelTester()
	{
		var uiRoot = Build.Obj("UI Root");
		var uiCam = Build.Obj("Camera", uiRoot);
		uiCam.AddComponent<Camera>();
		uiCam.AddComponent<UICamera>();
		var t = Build.Add<LevelTesterController>("LevelTester", uiRoot);
		var url = Environment.GetEnvironmentVariable("GAME_LEVEL_TESTER_URL");
		t.remoteFILE = string.IsNullOrEmpty(url) ? "http://127.0.0.1:8765/test.bytes" : url;
		t.label = Build.Label("label", t.gameObject);
		t.controoler = Build.Obj("controller", t.gameObject);
		t.uii = Build.Obj("ui", t.gameObject);
		Build.Button("button_download", t.uii, () => t.getLevelFile());
		Build.Button("button_clear", t.uii, () => t.clear());
		Build.Button("button_restart", t.uii, () => t.restart());
	}
}

// Host: the events of an animation clip, as Unity's Animator fires them: from the object's activation, each method is sent to the
// object at its time while the Animator is enabled.
public class ClipEvents : MonoBehaviour
{
	public List<(float time, string method)> events = new List<(float, string)>();
	float t;
	int next;

	void OnEnable() { t = 0; next = 0; }

	void Update()
	{
		var a = GetComponent<Animator>();
		if (a != null && !a.enabled) return;
		t += Time.deltaTime;
		while (next < events.Count && events[next].time <= t + 1e-4f) SendMessage(events[next++].method);
	}
}

// Host: the level editor's inspector buttons (the Unity editor's part), on the level's SceneActivator: "send SceneActivator LevelEditor
// <button> [arg]". The level as XML (LevelItem.ToXML, LoadFromText) and the level list file (LevelsContainer: Load, Insert, Up, Down,
// Delete, Save). The game names the list file LevelLoader.levelsFilename, beside the Unity project's Assets folder; the host keeps
// these files under persistentDataPath (a file name, or a full path), so a run never writes beside the repository.
public class LevelEditor : MonoBehaviour
{
	LevelsContainer list;

	static string FilePath(string file) => Path.Combine(Application.persistentDataPath, file);
	SceneContainer Container => GetComponent<SceneContainer>();

	public void ToXML(string file = "level.xml")
	{
		File.WriteAllText(FilePath(file), Container.levelData.ToXML());
		Debug.Log("LevelEditor: " + Container.levelData.levelProps.Count + " props written to " + FilePath(file));
	}

	public void LoadFromText(string file = "level.xml")
	{
		Container.levelData = LevelItem.LoadFromText(File.ReadAllText(FilePath(file)));
		Debug.Log("LevelEditor: " + Container.levelData.levelProps.Count + " props read from " + FilePath(file));
	}

	public void Load(string file = "LevelList_0.xml") { list = LevelsContainer.Load(FilePath(file)); Show(); }
	public void Insert() { list.Insert(Container.levelData); Show(); }
	public void Up(int n) { list.Up(n); Show(); }
	public void Down(int n) { list.Down(n); Show(); }
	public void Delete(int n) { list.Delete(n); Show(); }
	public void Save() { list.Save(); Show(); }

	void Show() => Debug.Log("LevelEditor: level list [" + string.Join(", ", list.Levels.Select(l => l.Name + " #" + l.levelNumber)) + "]");
}
