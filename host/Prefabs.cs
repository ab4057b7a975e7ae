// Host: the prefabs of the Resources folder that the game instantiates and that carry game components (what the Unity project held):
// the level's "Scene_Managers", the menu's "level_button", the cars, the car spawn, the finish and the props with parameters.
// Any other name that Resources.Load asks for is missing art: the engine's blank placeholder.
using NWH.VehiclePhysics;
using UnityEngine;

public static class Prefabs
{
	public static readonly string[] Cars = { "game_truck_coop", "game_truck_2", "game_truck_3", "game_truck_4", "game_truck_5", "game_truck_6", "game_truck_7", "game_truck_bonus" };

	public static void Register()
	{
		EngineHost.RegisterPrefab("Scene_Managers", SceneManagers);
		EngineHost.RegisterPrefab("level_button", LevelButton);
		EngineHost.RegisterPrefab("AlertAnimation", r => { r.AddComponent<MeshRenderer>(); r.AddComponent<Warning_Controller>(); });
		int[] carTypes = { 0, 1, 2, 3, 4, 5, 6, 90 };
		for (int i = 0; i < Cars.Length; i++) { int type = carTypes[i]; EngineHost.RegisterPrefab(Cars[i], r => Car(r, type)); }
		EngineHost.RegisterPrefab("game_car_spawn", r => { r.AddComponent<MeshRenderer>(); r.AddComponent<CarSpawner>(); });
		EngineHost.RegisterPrefab("game_finish", r => { Trigger(r); r.AddComponent<FinishObject>(); });
		EngineHost.RegisterPrefab("game_prop_30_start_stop_isildak", FinishLight);
		EngineHost.RegisterPrefab("game_prop_12_mayin", Mine);
		EngineHost.RegisterPrefab("game_prop_platform_1_has_parameter", Platform1);
		EngineHost.RegisterPrefab("game_prop_platform_2_has_parameter", r => { Trigger(r); var p = r.AddComponent<Platform_2_Controller>(); p.panel = Solid("panel", r); p.direk = Solid("direk", r); });
		EngineHost.RegisterPrefab("game_prop_platform_3_has_parameter", r => { Trigger(r); var p = r.AddComponent<Platform_3_Controller>(); p.panel = Solid("panel", r); p.direk_ler = Solid("direk_ler", r); });
		EngineHost.RegisterPrefab("game_prop_platform_4_has_parameter", r => { Trigger(r); var p = r.AddComponent<Platform_4_Controller>(); p.panel = Solid("panel", r); p.direk_ler = Solid("direk_ler", r); });
		EngineHost.RegisterPrefab("game_prop_platform_5_has_parameter", Platform5);
		EngineHost.RegisterPrefab("game_prop_31_oto_kapi_has_parameter", Platform5);
		EngineHost.RegisterPrefab("game_prop_57_kalkan_bariyer_tek_has_parameter", r => { Solid(r); r.AddComponent<Prop_kalkan_kutu>(); });
		EngineHost.RegisterPrefab("game_prop_57_kalkan_bariyer_uzun_has_parameter", r =>
		{
			Solid(r);
			var c = Trigger(Build.Obj("shield_trigger", r).At(0, 0, -3f)).AddComponent<Prop_kalkan_bariyer_Collider_Controller>();
			c.pc = r.AddComponent<Prop_kalkan_bariyer>();
		});
		EngineHost.RegisterPrefab("game_prop_22_duba_isildak_has_parameter", Buoy);
		EngineHost.RegisterPrefab("game_prop_22_duba_isildak_2_has_parameter", Buoy);
	}

	// What SceneActivator adds to every level: the scene light with the car shadow patch and its fake light (on where the quality is
	// normal), and the ad manager's helper (it makes the "AdManager" when none is up yet, as when a level is the first scene run).
	static void SceneManagers(GameObject r)
	{
		var light = Build.Obj("SceneLight", r);
		light.AddComponent<Light>();
		light.AddComponent<QualityManagerCarShadowPatch>().fakeLight = Build.Obj("fake_light", light, false);
		Build.Obj("AdManagerHelper", r).AddComponent<AdManagerHelper>().admanager = Resources.Load<GameObject>("AdManager");
	}

	// A part with a renderer and a solid collider (the root itself when no name is given).
	static GameObject Solid(string name, GameObject parent) => Solid(Build.Obj(name, parent));
	static GameObject Solid(GameObject g)
	{
		g.AddComponent<MeshRenderer>();
		g.AddComponent<BoxCollider>();
		return g;
	}

	// A renderer (SceneActivator and the level tester set lightmaps on every prop root) and a trigger collider.
	static GameObject Trigger(GameObject g, bool renderer = true)
	{
		if (renderer && g.GetComponent<MeshRenderer>() == null) g.AddComponent<MeshRenderer>();
		g.AddComponent<BoxCollider>().isTrigger = true;
		return g;
	}

	// The menu's level button: MainMenuController names it "<theme>_<level>", sets its label and wires onClick to clicked().
	static void LevelButton(GameObject r)
	{
		r.AddComponent<BoxCollider>();
		r.AddComponent<UIButton>();
		var b = r.AddComponent<MainMenuLevelButton>();
		b.sprite = r.AddComponent<UISprite>();
		b.sprite.spriteName = "level_button";
		b.label = Build.Label("label", r);
	}

	// A car: the vehicle (NWH stand-in) with the game's car components on the root, a body tagged "car_body" (its paint: decals, extras),
	// the interior shown by the interior camera, a collider tagged "Car",
	// four wheels, the camera pivots, the lights and the reverse sensor nodes (7 a side, 0 far .. 6 near, under an inactive container).
	static void Car(GameObject r, int type)
	{
		r.AddComponent<Rigidbody>();
		r.AddComponent<BoxCollider>();
		r.AddComponent<VehicleController>();
		var cc = r.AddComponent<CarControllerV2>();
		var windows = r.AddComponent<CarWindowsHelper>();
		windows.interior_objects.Add(Build.Obj("interior", r, false));
		r.AddComponent<CarCrashController>();
		var body = Build.Obj("body", r, tag: "car_body");
		body.AddComponent<MeshRenderer>();
		var style = body.AddComponent<CarStyleManager_new>();
		style.carType = type;
		for (int i = 0; i < 3; i++) style.decals.Add(Build.Obj("decal_" + i, body, false));
		for (int i = 0; i < 2; i++) style.top_decals.Add(Build.Obj("top_decal_" + i, body, false));
		for (int i = 0; i < 3; i++) style.other_objects.Add(Build.Obj("extra_" + i, body, false));
		var col = Build.Obj("car_collider", r, tag: "Car");
		col.AddComponent<BoxCollider>();
		col.AddComponent<ColliderPatch>().carController = cc;
		foreach (var w in new[] { "WheelFL", "WheelFR", "WheelRL", "WheelRR" })
			Build.Obj(w, r).At(w[6] == 'L' ? -0.8f : 0.8f, 0.35f, w[5] == 'F' ? 1.3f : -1.3f).AddComponent<SphereCollider>();
		Build.Obj("kamera_on_pivot", r, tag: "kamera_on_pivot_point").At(0, 1f, 2.5f);
		Build.Obj("kamera_arka_pivot", r, tag: "kamera_arka_pivot_point").At(0, 1f, -2.5f);
		Build.Obj("kamera_outdoor_pivot", r, tag: "kamera_outdoor_pivot_point").At(0, 1.5f, 0);
		var lights = r.AddComponent<CarLightController>();
		lights.front_lights.Add(Build.Obj("light_front", r));
		lights.stop_lights.Add(Build.Obj("light_stop", r, false));
		lights.reverse_lights.Add(Build.Obj("light_reverse", r, false));
		lights.left_signals.Add(Build.Obj("signal_left", r, false));
		lights.right_signals.Add(Build.Obj("signal_right", r, false));
		var sensor = r.AddComponent<CarReverseSensor>();
		sensor.container = Build.Obj("reverse_sensors", r, false);
		for (int i = 0; i < 7; i++)
			foreach (bool left in new[] { true, false })
			{
				var n = Trigger(Build.Obj("sensor_" + (left ? "left_" : "right_") + i, sensor.container).At(left ? -0.6f : 0.6f, 0.5f, -3.4f + i * 0.2f), false).AddComponent<CarReverseSensorNode>();
				n.master = sensor; n.value = i; n.left = left;
			}
	}

	static void FinishLight(GameObject r)
	{
		r.AddComponent<MeshRenderer>();
		var c = r.AddComponent<Rotated_Light_Controller>();
		c.light_cone = Build.Obj("light_cone", r, false).transform;
		c.flare = Build.Obj("flare", r, false).transform;
		c.flare.gameObject.AddComponent<LensFlare>();
		c.light_top = Build.Obj("light_top", r).transform;
	}

	static void Mine(GameObject r)
	{
		Solid(r);
		var m = r.AddComponent<MineController>();
		m.panel = Build.Obj("panel", r);
		m.panel.AddComponent<MeshRenderer>();
		m.effect = Build.Obj("effect", r, false);
	}

	// Platform 1 carries the car on its panel; its sprite counts down (6 frames, the last green) before the move.
	static void Platform1(GameObject r)
	{
		Trigger(r);
		var p = r.AddComponent<Platform_1_Controller>();
		p.panel = Solid("panel", r);
		p.panel.AddComponent<Platform_1_Controller_panel>();
		var s = Build.Obj("countdown", r).At(0, 3f, 0);
		s.AddComponent<SpriteRenderer>().enabled = false;
		p.ss = s.AddComponent<sprite_animator>();
		for (int i = 0; i < 6; i++) p.ss.sprites.Add(new Sprite { name = "countdown_" + i });
	}

	// Platform 5 (also the automatic gate): a rotating bar, a wait animation and a trigger that starts it.
	static void Platform5(GameObject r)
	{
		r.AddComponent<MeshRenderer>();
		var p = r.AddComponent<Platform_5_Controller>();
		p.direk = Solid("direk", r);
		var w = Build.Obj("wait_animation", r).At(0, 3f, 0);
		w.AddComponent<Animator>();
		p.wait_controller = w.AddComponent<WaitAnimationController>();
		p.wait_controller._sprite_renderer = w.AddComponent<SpriteRenderer>();
		p.wait_controller._sprite_renderer.enabled = false;
		p.wait_controller.parent_controller = p;
		Trigger(Build.Obj("gate_trigger", r).At(0, 0, -3f)).AddComponent<Platform_5_Collider_Controller>().pc = p;
	}

	static void Buoy(GameObject r)
	{
		Trigger(r);
		r.AddComponent<isikli_duba>().fl = Build.Obj("flare", r).At(0, 2f, 0).AddComponent<LensFlare>();
	}
}
