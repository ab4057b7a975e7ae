// Host: the menu scenes ("splash", "anamenu", "GameCenterDemo") and the developer test scenes, built as their scene files held them:
// the objects the scripts look up by name or tag, the inspector fields filled, and the buttons wired.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using static Build;

public static class MenuScenes
{
	// Base address of every web service a run may contact (loopback by default).
	public static string WebBase => Environment.GetEnvironmentVariable("GAME_WEB_BASE") is string s && s.Length > 0 ? s.TrimEnd('/') : "http://127.0.0.1:8765";
	/// <summary>
	/// Eight car ids, indexed by position; index 7 holds id 90. Cars and MainMenu read positions
	/// 0..7 directly, so this array needs at least eight entries. Cars, Garage and MainMenu all
	/// follow this order.
	/// </summary>
	static readonly int[] CarIds = { 0, 1, 2, 3, 4, 5, 6, 90 };

	/// <summary>
	/// Maps each scene name to the builder that fills an empty scene. "AdManager" is registered as
	/// a prefab, whose builder receives the root object to dress.
	/// </summary>
	public static void Register()
	{
		EngineHost.RegisterScene("splash", Splash);
		EngineHost.RegisterScene("anamenu", MainMenu);
		EngineHost.RegisterScene("GameCenterDemo", GameCenterDemo);
		EngineHost.RegisterPrefab("AdManager", AdManager);
		// These developer scenes hold only a camera and the component under test, plus a few
		// buttons that call its methods.
		EngineHost.RegisterScene("PluginsTestScene", () => { MainCamera(); Add<PluginsTestScene>("PluginsTestScene"); });
		EngineHost.RegisterScene("CloudManagerTest", CloudTest);
		EngineHost.RegisterScene("CloudManagerTest2", CloudTest2);
		EngineHost.RegisterScene("CloudManagerTest3", CloudTest3);
		EngineHost.RegisterScene("AchievementTester", () => { MainCamera(); Add<AchievementTester>("AchievementTester"); });
		EngineHost.RegisterScene("AvatarTest", () =>
		{
			MainCamera();
			Add<UIPanel>("GameServiceUI");
			// With<UITexture> returns the texture, and .gameObject goes back to the same "avatar"
			// object so AvatarTest sits beside it.
			Obj("avatar").With<UITexture>().gameObject.AddComponent<AvatarTest>();
		});
		EngineHost.RegisterScene("NewTestUnityAds", () =>
		{
			MainCamera();
			var t = Add<NewTestUnityAds>("NewTestUnityAds");
			Button("button_load_ad", t.gameObject, () => t.loadAd());
			Button("button_show_ad", t.gameObject, () => t.showAd());
		});
	}

	/// <summary>
	/// Loads "sounds/&lt;name&gt;" from Resources; a missing clip comes back as null.
	/// </summary>
	static AudioClip Clip(string name) => Resources.Load<AudioClip>("sounds/" + name);

	static Camera MainCamera()
	{
		// The (Transform) cast picks the Transform overload, because a bare null would fit both
		// Add overloads. The "MainCamera" tag lets Camera.main find this camera.
		var cam = Add<Camera>("Main Camera", (Transform)null, true, "MainCamera");
		cam.gameObject.AddComponent<AudioSource>();
		return cam;
	}

	// ---- splash: the quality choice on the first launch ----
	static void Splash()
	{
		// The quality panel, checkmarks, next button and loader labels all start inactive; only
		// the root and its sounds are live at load.
		MainCamera();
		var ui = Obj("SplashUI");
		var q = ui.AddComponent<SplashQualitySelector>();
		ui.AddComponent<AudioSource>().clip = Clip("select");
		// A separate AudioSource on "next_sound", distinct from the root's source that plays
		// "select".
		q.ss = Obj("next_sound", ui).With<AudioSource>();
		q.container = Obj("quality_container", ui, false);
		q.container.AddComponent<UIPanel>();
		Label("quality_title", q.container, "Graphics quality");
		Button("button_quality_low", q.container, () => q.Select_low());
		Button("button_quality_hi", q.container, () => q.Select_hi());
		q.low_checkmark = Sprite("low_checkmark", q.container, "checkmark", false).gameObject;
		q.hi_checkmark = Sprite("hi_checkmark", q.container, "checkmark", false).gameObject;
		q.nextButton = Button("button_next", q.container, () => q.Next_To_Play(), false);
		q.LoaderGO = Obj("loader", ui, false);
		q.Label_1 = Label("loader_label_1", q.LoaderGO, "Loading.", false).gameObject;
		q.Label_2 = Label("loader_label_2", q.LoaderGO, "Loading..", false).gameObject;
		q.Label_3 = Label("loader_label_3", q.LoaderGO, "Loading...", false).gameObject;
	}

	// ---- the ad manager that AdManagerHelper instantiates (tag "admanager"); its addresses point at GAME_WEB_BASE ----
	static void AdManager(GameObject root)
	{
		// The "admanager" tag is what the ad manager is found by.
		root.tag = "admanager";
		var a = root.AddComponent<AdNetworkController>();
		// WebBase is read once here, so all six addresses share one base, e.g. base + "/apps/" for
		// both app roots.
		string w = WebBase;
		a.url_static = w + "/s.php"; a.stat_url = w + "/sie.php"; a.ads_sim_url = w + "/track.php";
		a.store_market_url = w + "/store"; a.other_ad_image_root = w + "/apps/"; a.other_app_store_root = w + "/apps/";
	}

	// The DontDestroyOnLoad singletons; a second copy (the menu loaded again) destroys itself in Awake.
	static void Managers(GameCenterManagerUIHelper gcmui)
	{
		// AdManagerHelper gets the prefab from Resources "AdManager", which the AdManager builder
		// above dresses.
		Add<AdManagerHelper>("AdManagerHelper").admanager = Resources.Load<GameObject>("AdManager");
		// The cloud manager is handed the UI helper that GameServiceUI built, so MainMenu must
		// call GameServiceUI before Managers.
		Add<CloudManager>("CloudManager").gcmui = gcmui;
		Add<NewIAPManager>("IAPManager");
		var sdk = Obj("SdkManagers");
		sdk.AddComponent<FacebookSdkManager>();
		sdk.AddComponent<FirebaseAnalitcsHelper>();
		Add<RateMyAppAdvanced>("RateMyApp");
	}

	// The menu's cars: one per car id, the body tagged "car_body" with CarStyleManager_new and the quality patch that swaps its
	// material between "hi_" and "low_" (QualityManagerCarPatch); only the selected one is active.
	static List<GameObject> Cars(out CarsStyleManager styles, out CarStyleManager_new[] bodies)
	{
		// All cars share the "Cars" root, which MainMenu later uses as the parent of the camera
		// poses.
		var root = Obj("Cars");
		styles = root.AddComponent<CarsStyleManager>();
		bodies = new CarStyleManager_new[CarIds.Length];
		var cars = new List<GameObject>();
		for (int i = 0; i < CarIds.Length; i++)
		{
			// Index 0 is named "vehicle_hatchback" and is the only active car; the rest are named
			// by id, e.g. index 7 becomes "vehicle_90".
			var car = Obj(i == 0 ? "vehicle_hatchback" : "vehicle_" + CarIds[i], root, i == 0);
			// The chained assignment stores the same CarStyleManager_new in bodies[i] and in b.
			var b = bodies[i] = Obj("body", car, true, "car_body").With<CarStyleManager_new>();
			var r = b.gameObject.AddComponent<MeshRenderer>();
			r.material = new Material(Shader.Find("Standard")) { name = "hi_body_" + CarIds[i] };
			var q = b.gameObject.AddComponent<QualityManagerCarPatch>();
			// The patch gets the renderer and two materials, "hi_body_<id>" (Standard) and
			// "low_body_<id>" (Mobile/Diffuse), matching the "hi_"/"low_" naming it swaps between.
			q.renderers.Add(r); q.hi = r.material; q.low = new Material(Shader.Find("Mobile/Diffuse")) { name = "low_body_" + CarIds[i] };
			b.carType = CarIds[i];
			// Eight decals, twelve top decals and StaticManager.otherObjCount extras per body, all
			// inactive.
			for (int k = 0; k < 8; k++) b.decals.Add(Obj("decal_" + k, b.gameObject, false));
			for (int k = 0; k < 12; k++) b.top_decals.Add(Obj("top_decal_" + k, b.gameObject, false));
			for (int k = 0; k < StaticManager.otherObjCount; k++) b.other_objects.Add(Obj("extra_" + k, b.gameObject, false));
			cars.Add(car);
		}
		// The per-car fields are filled by position, so bodies[7] becomes car_90.
		styles.car_0 = bodies[0]; styles.car_1 = bodies[1]; styles.car_2 = bodies[2]; styles.car_3 = bodies[3];
		styles.car_4 = bodies[4]; styles.car_5 = bodies[5]; styles.car_6 = bodies[6]; styles.car_90 = bodies[7];
		return cars;
	}

	// "GameServiceUI": sign in/out, avatar, achievements, and the cloud pages.
	static GameCenterManagerUIHelper GameServiceUI(GameObject parent, CarsStyleManager styles, SkipLevelLabelUpdater skips)
	{
		// One builder serves both the main menu and GameCenterDemo; the caller supplies the style
		// manager and skip label the helper needs.
		var ui = Obj("GameServiceUI", parent);
		ui.AddComponent<UIPanel>();
		var h = ui.AddComponent<GameCenterManagerUIHelper>();
		var gsh = ui.AddComponent<GameServicesHelper>();
		h.csstm = styles; h.sklup = skips;
		// The offline container starts active and the online one inactive, so the scene opens in
		// the signed-out layout.
		h.offline_container = Obj("offline_container", ui);
		gsh.singinButton = Button("button_signin", h.offline_container, () => h.SignIn());
		h.online_container = Obj("online_container", ui, false);
		gsh.GamecenterContainer = h.online_container;
		h.label = Label("player_name", h.online_container);
		// One UITexture is shared by the helper's AvatarImage and by GameServicesHelper's avatar
		// and tex fields.
		h.AvatarImage = gsh.avatar = gsh.tex = Obj("avatar", h.online_container).With<UITexture>();
		h.avatarAnimation = h.AvatarImage.gameObject.AddComponent<TweenScale>();
		// Disabled so the tween stays idle at load; the cloud button's tween below is set up the
		// same way.
		h.avatarAnimation.enabled = false;
		Button("button_signout", h.online_container, () => h.SignOut());
		Button("button_achievements", h.online_container, () => h.ShowAchievements());
		var cloud = Button("button_cloud", h.online_container, () => h.SyncCloud());
		h.cloud_button_animation = cloud.AddComponent<TweenScale>();
		h.cloud_button_animation.enabled = false;
		Obj("CloudIndicator", h.online_container).AddComponent<CloudIndicator>();
		h.cloudTipContainer = Obj("cloud_tip", h.online_container, false);
		Button("button_cloud_tip", h.cloudTipContainer, () => h.ShowAskPage());
		h.page_cloud_ask = Obj("page_cloud_ask", ui, false);
		Label("cloud_question", h.page_cloud_ask, "Save your progress in the cloud?");
		Button("cloud_ask_yes", h.page_cloud_ask, () => h.FirstAnswerYes());
		Button("cloud_ask_no", h.page_cloud_ask, () => h.FirstAnswerNo());
		// On both cloud pages the "enabled" sprite starts hidden and the "disabled" sprite shown.
		h.firstTime_enabled = Sprite("first_cloud_enabled", h.page_cloud_ask, "sel_active", false).gameObject;
		h.firstTime_disabled = Sprite("first_cloud_disabled", h.page_cloud_ask, "sel_passive").gameObject;
		h.page_cloud_current = Obj("page_cloud_current", ui, false);
		h.current_enabled = Sprite("cloud_enabled", h.page_cloud_current, "sel_active", false).gameObject;
		h.current_disabled = Sprite("cloud_disabled", h.page_cloud_current, "sel_passive").gameObject;
		h.update_server = Label("update_server", h.page_cloud_current);
		h.update_device = Label("update_device", h.page_cloud_current);
		Label("lastupdate", h.page_cloud_current);
		Label("debug", h.page_cloud_current);
		var sync = Button("button_sync", h.page_cloud_current, () => h.SyncClicked());
		// The helper keeps both the UIButton and the BoxCollider of the sync and close buttons, so
		// it can drive each one separately.
		h.cloud_details_button = sync.GetComponent<UIButton>(); h.cloud_details_button_collider = sync.GetComponent<BoxCollider>();
		var close = Button("button_close_cloud", h.page_cloud_current, () => h.CloseClicked());
		h.close_page_button = close.GetComponent<UIButton>(); h.close_page_button_collider = close.GetComponent<BoxCollider>();
		h.countdownContainer = Obj("countdown", h.page_cloud_current);
		h.countdown = Label("countdown_label", h.countdownContainer);
		return h;
	}

	/// <summary>
	/// GameCenterManager gets the same avatar texture and tween as the UI helper, so both drive one
	/// on-screen avatar.
	/// </summary>
	static GameCenterManager GameCenter(GameCenterManagerUIHelper h)
	{
		var gc = Add<GameCenterManager>("GameCenterManager");
		gc.AvatarImage = h.AvatarImage; gc.avatarAnimation = h.avatarAnimation;
		return gc;
	}

	// ---- anamenu: the main menu ----
	static void MainMenu()
	{
		// Build order matters. Cars come first because the controller, selector and camera
		// positions need them. The main page's skip label must exist before GameServiceUI, and
		// GameServiceUI must exist before Managers.
		Add<SplashPatch>("SplashPatch");
		var cam = MainCamera();
		cam.gameObject.AddComponent<QualityManagerCameraNode>();
		var cars = Cars(out var styles, out var bodies);
		var ui = Obj("MainMenuUI");
		var m = ui.AddComponent<MainMenuController>();
		var g = ui.AddComponent<GarrageCarSelectorMenuHelper>();
		ui.AddComponent<AudioSource>().clip = Clip("menu_music_0");
		// Both menu tracks go to the patch; track 0 is also the menu AudioSource's own clip.
		ui.AddComponent<MenuSoundPatch>().sesler = new List<AudioClip> { Clip("menu_music_0"), Clip("menu_music_1") };
		ui.AddComponent<UIPanel>();
		Add<AnalitcsHelper>("Analitcs").ismainmenu = true;
		// A single handler for every name-dispatched button: the Action<GameObject> overload of
		// Button passes the clicked button itself to ButtonClicked.
		Action<GameObject> click = m.ButtonClicked;
		m.garrageObject = g;
		m.cars = cars;
		m.BlackBackground = Obj("BlackBackground", ui, false);
		// One loader object is shared by the menu controller and the garage helper.
		m.container_loader = g.container_loader = Obj("container_loader", ui, false);
		var splash = Obj("MainMenuSplash", ui).AddComponent<MainMenuSplash>();
		splash.t1 = Sprite("splash_image", splash.gameObject, "splash", false);
		splash.t1.gameObject.AddComponent<TweenAlpha>().enabled = false;

		// the car bar (bottom) and the car selector
		m.container_car_buttons = Obj("container_car_buttons", ui, false);
		m.car_button_1 = Button("car_1", m.container_car_buttons, click);
		m.car_button_2 = Button("car_2", m.container_car_buttons, click);
		m.car_button_3 = Button("car_3", m.container_car_buttons, click);
		var sel = m.container_car_buttons.AddComponent<MainMenuCarSelector>();
		sel.cars = cars;
		sel.car_0 = cars[0]; sel.car_1 = cars[1]; sel.car_2 = cars[2]; sel.car_3 = cars[3];
		sel.car_4 = cars[4]; sel.car_5 = cars[5]; sel.car_6 = cars[6]; sel.car_90 = cars[7];
		sel.enabledColor = Color.white;
		sel.next_button = Button("button_next_car", m.container_car_buttons, () => sel.NextCar());
		Label("label", sel.next_button, ">");
		sel.prev_button = Button("button_prev_car", m.container_car_buttons, () => sel.PreviousCar());
		Label("label", sel.prev_button, "<");
		// The camera poses sit under the "Cars" root, reached through the first car's parent.
		var poses = Obj("car_camera_poses", cars[0].transform.parent);
		sel.normal = Obj("pose_normal", poses); sel.range = Obj("pose_range", poses); sel.monster = Obj("pose_monster", poses);
		sel.truck = Obj("pose_truck", poses); sel.horizontal = Obj("pose_horizontal", poses);
		// The locks list starts empty, and only car 90 gets a lock object, which starts hidden.
		sel.locks = new List<GameObject>(); sel.lock_90 = Obj("lock_car_90", m.container_car_buttons, false);

		// camera positions for the car extras
		var cp = Obj("CameraPos").AddComponent<CameraPosManager2>();
		// Default camera spot (0, 2, -6). The extra spots below run along x = i - 3, e.g. extra 0
		// at x -3 and extra 5 at x 2.
		cp.cam = cam.gameObject; cp.target = cars[0]; cp.default_pos = Obj("default_pos", cp.gameObject).At(0, 2, -6);
		for (int i = 0; i < StaticManager.otherObjCount; i++)
		{
			cp.pos.Add(Obj("extra_pos_" + i, cp.gameObject).At(i - 3, 2, -5).transform);
			cp.cerceveler.Add(Obj("extra_frame_" + i, cp.gameObject, false).transform);
		}
		// All four camera-position fields point at one CameraPosManager2.
		m.c_pos = m.c_pos_car_1 = m.c_pos_car_2 = m.c_pos_car_3 = cp;
		m.default_mirror = Obj("default_mirror", cars[0]);
		// The menu controller edits the first car's extras and style manager.
		m.other_objects = bodies[0].other_objects;
		m.csm = bodies[0];
		var shadow = Obj("CarShadowPatch");
		shadow.AddComponent<QualityManagerCarShadowPatch>().fakeLight = Obj("fake_light", shadow, false);

		// main page
		var main = m.container_mainmenu = Obj("container_mainmenu", ui, false);
		// These six buttons, like most menu buttons, are told apart only by name inside
		// ButtonClicked.
		foreach (var n in new[] { "button_start", "button_quickstart", "button_settings", "button_customize", "button_rateus", "button_exit" })
			Button(n, main, click);
		m.other_games_button = Button("button_otherapps", main, click, false);
		// The controller sits on "OtherAppIcon", but its IconButton is a separate, inactive
		// "other_app_icon" texture object.
		Obj("OtherAppIcon", main).AddComponent<OtherGameIconController>().IconButton = Obj("other_app_icon", main, false).With<UITexture>().gameObject;
		Label("version", main).gameObject.AddComponent<MainMenuVersionLabel>();
		var skipCount = Label("skip_count", main).gameObject.AddComponent<SkipLevelLabelUpdater>();
		// The skip promotion button hangs under the menu UI root rather than the main page, and
		// starts hidden.
		var slp = m.skip_level_promotion_button = Button("skip_level_token", ui, click, false);
		var sp = slp.AddComponent<SkipLevelPromotionButton>();
		sp.ma = m; sp.text = Obj("icon", slp).With<UITexture>();
		sp.label = Label("label", slp, "Free skips"); sp.skip_label = Label("skip_label", slp);
		sp.loaderSprite = Sprite("loader", slp, "loader", false).gameObject;
		var ribbons = Obj("NewRibonManager", main).AddComponent<NewRibonManager>();
		ribbons.r1 = Obj("ribbon_2", main, false); ribbons.r2 = Obj("ribbon_3", main, false); ribbons.r3 = Obj("ribbon_4", main, false);
		ribbons.r4 = Obj("ribbon_5", main, false); ribbons.r90 = Obj("ribbon_90", main, false); ribbons.rstart = Obj("ribbon_start", main, false);

		// popups
		m.exit_view = Obj("exit_view", ui, false);
		Button("exit_yes_button", m.exit_view, click); Button("exit_no_button", m.exit_view, click);
		m.promotion_view = Obj("promotion_view", ui, false);
		// One label object serves as add_text for both the menu controller and the promotion
		// button.
		m.add_text = sp.add_text = Label("promotion_text", m.promotion_view, "Watch a video and get skip tokens");
		m.add_text.gameObject.AddComponent<UILocalize>();
		Button("promotion_yes_button", m.promotion_view, click); Button("promotion_no_button", m.promotion_view, click);
		m.skip_level_message_view = Obj("skip_level_message_view", ui, false);
		Button("skip_level_close_button", m.skip_level_message_view, click);
		m.rate_us_view = Obj("rate_us_view", ui, false);
		var rc = m.rate_us_view.AddComponent<RateContainer>();
		rc.yes_text = Label("yes_text", m.rate_us_view, "Rate"); rc.no_text = Label("no_text", m.rate_us_view, "Later");
		rc.message_text = Label("message_text", m.rate_us_view, "Do you like the game?");
		Button("rate_yes_button", m.rate_us_view, () => rc.yes()); Button("rate_no_button", m.rate_us_view, () => rc.no());
		m.alert_view = Obj("alert_view", ui, false);
		Alert(m.alert_view, "alert");
		m.other_apps_view = Obj("other_apps_view", ui, false);
		Alert(m.other_apps_view, "other_apps");
		m.otherAppsIcon = Obj("other_apps_icon", m.other_apps_view).With<UITexture>();
		m.otherAppsText = Label("other_apps_name", m.other_apps_view);
		// The tagged overload takes a Transform, hence ui.transform. The "MessageBox" tag goes on
		// the root, and the container below starts hidden.
		var msg = Add<MainMessageController>("MessageBox", ui.transform, true, "MessageBox");
		msg.container = Obj("message_container", msg.gameObject, false);
		msg.label = Label("message_label", msg.container);
		Button("message_close_button", msg.container, () => msg.hide());
		var tip = Add<MusicTipAlertController>("NewMusicTip", ui);
		tip.container = Obj("music_tip_container", tip.gameObject, false);
		tip.label = Label("music_tip_label", tip.container);
		Button("music_tip_close_button", tip.container, () => tip.hide());
		var note = Add<UpdateDateNote>("UpdateDateNote", ui);
		note.label = Label("update_note_label", note.gameObject, "", false);
		note.curtain = Obj("update_note_curtain", note.gameObject, false);
		// Closing hides both the curtain and the note label.
		Button("update_note_close_button", note.curtain, () => { note.curtain.SetActive(false); note.label.gameObject.SetActive(false); });

		Themes(m, ui, click);
		Levels(m, ui, click);
		Settings(m, ui, click);
		Garage(m, g, ui, cars, bodies, click);
		var gcmui = GameServiceUI(ui, styles, skipCount);
		GameCenter(gcmui);
		Managers(gcmui);
	}

	// an AlertContainer popup with its labels and yes/no buttons
	static void Alert(GameObject view, string prefix)
	{
		// Labels and buttons take the prefix, e.g. "alert_yes_text" and "alert_no_button"; the
		// buttons call the container's yes and no.
		var a = view.AddComponent<AlertContainer>();
		a.yes_text = Label(prefix + "_yes_text", view); a.no_text = Label(prefix + "_no_text", view); a.message_text = Label(prefix + "_message", view);
		Button(prefix + "_yes_button", view, () => a.yes()); Button(prefix + "_no_button", view, () => a.no());
	}

	// theme selection ("Theme_Selection"): tiles button_theme_1_start .. button_theme_7_start (theme ids 0..6), the bonus tile (90),
	// the unlock-terms panel and the store buttons (through the scene's NewIAPPRoxy; restore straight to NewIAPManager)
	static void Themes(MainMenuController m, GameObject ui, Action<GameObject> click)
	{
		// Seven numbered tiles plus the bonus tile, all sharing one unlock-terms panel (the bonus
		// tile also has its own terms panel).
		var th = m.container_themes = Obj("Theme_Selection", ui, false);
		var tlu = th.AddComponent<ThemeLockUnlockController>();
		th.AddComponent<ThemeLockUnlockController2>();
		var buy = th.AddComponent<PurchaseButtonHelper>();
		Button("button_back_main_menu_from_theme_selection", th, click);
		var panel = Obj("locked_theme_panel", th, false);
		var tuc = panel.AddComponent<ThemeUnlockTipsContainer>();
		// The tips container points at its own panel object.
		tuc.container = panel;
		tuc.theme_title = Label("theme_title", panel); tuc.unlockTerms = Label("unlock_terms", panel);
		tuc.levelCount = Label("unlock_level_count", panel);
		var buyTheme = Button("button_buy_theme", panel, () => tuc.BuyAndCloseTerms());
		tuc.buy_button_text = Label("label", buyTheme);
		tuc.images = new List<GameObject>();
		// Theme images 0..6 use sprites "theme_0".."theme_6"; all start hidden.
		for (int i = 0; i < 7; i++) tuc.images.Add(Sprite("theme_image_" + i, panel, "theme_" + i, false).gameObject);
		tuc.bonus_image = Sprite("theme_image_90", panel, "theme_90", false).gameObject;
		var back = Button("button_close_terms", panel, () => tuc.HideUnlockTerms(0));
		var bb = back.AddComponent<ThemeUnlockTipsContainerBackButton>();
		// The close button's collider starts disabled, and its AnimatedAlpha also starts disabled.
		bb.bt = back.GetComponent<UIButton>(); bb.bc = back.GetComponent<BoxCollider>(); bb.bc.enabled = false;
		bb.label = Label("countdown", back); bb.label2 = Label("label", back, "Close");
		bb.aa = back.AddComponent<AnimatedAlpha>(); bb.aa.enabled = false;
		for (int id = 0; id <= 6; id++)
		{
			// Tile number n is the theme id plus one, e.g. id 0 gives "button_theme_1_start" and
			// lock "locked_1".
			int n = id + 1;
			var d = Obj("button_theme_" + n + "_start", th).AddComponent<MenuThemeButtonDetail>();
			Tile(d.gameObject, "locked_" + n, out d.bc, out d.button_component, out d.lock_sprite, out d.completedText, out d.totalLevelText);
			d.themeId = id; d.tuc = tuc; d.mmc = m; d.LockedThemePanel = panel;
			EventDelegate.Add(d.button_component.onClick, d.StartTheme);
			// Lock keeps only tiles 2..5 (and 90 below). For tiles 1, 6 and 7 the term label is
			// created but stored in no field.
			Lock(tlu, n, d.button_component, d.lock_sprite, d.completedText, Label("unlock_term_" + n, th, "", false).gameObject);
		}
		var b = Obj("button_theme_bonus_start", th).AddComponent<MenuThemeButtonBonus>();
		Tile(b.gameObject, "locked_90", out b.bc, out b.button_component, out b.lock_sprite, out b.completedText, out b.totalLevelText);
		b.themeId = 90; b.tuc = tuc; b.mmc = m;
		b.donbaba = Obj("bonus_unlocking", th, false);
		b.tipMessage = Label("bonus_tip", th, "New: bonus levels", false).gameObject;
		b.LockedThemePanel = Obj("bonus_terms_panel", th, false);
		b.LockedThemePanel.AddComponent<ThemeUnlockTipsContainerBonus>().tip = Label("bonus_already_tip", b.LockedThemePanel, "", false).gameObject;
		b.LockedThemePanel.AddComponent<BonusThemeTermSwitcher>().label = Label("bonus_terms", b.LockedThemePanel);
		// In order: the rate call, then hiding the terms panel, then unlocking the bonus theme.
		Button("button_bonus_rate", b.LockedThemePanel, () => { m.RateUs(); b.hideTermsPanel(); b.Unlock(); });
		Button("button_bonus_terms_close", b.LockedThemePanel, () => b.hideTermsPanel());
		EventDelegate.Add(b.button_component.onClick, b.StartTheme);
		Lock(tlu, 90, b.button_component, b.lock_sprite, b.completedText, Label("unlock_term_90", th, "", false).gameObject);
		var iap = th.AddComponent<NewIAPPRoxy>();
		// The store buttons call the scene's NewIAPPRoxy, which sits on the theme page.
		Button("button_skip_50", th, iap.BuySkipRights);
		buy.no_ads_button = Button("button_no_ads", th, iap.BuyNoAds);
		buy.add_crash_button = Button("button_3_crash", th, iap.BuyThreeRights);
		buy.uber_button = Button("button_uber_pack", th, iap.BuyUberPack);
		// Restore reaches NewIAPManager.Instance only when clicked, so the manager made in
		// Managers exists by then.
		Button("button_restore", th, () => NewIAPManager.Instance.RestorePurchases());
	}

	/// <summary>
	/// Gives a tile its collider, its button, a "lock" sprite named by lockName, and the completed
	/// and total labels, returned through out parameters.
	/// </summary>
	static void Tile(GameObject t, string lockName, out BoxCollider bc, out UIButton button, out GameObject lockSprite, out UILabel done, out UILabel total)
	{
		bc = t.AddComponent<BoxCollider>();
		button = t.AddComponent<UIButton>();
		lockSprite = Sprite(lockName, t, "lock").gameObject;
		done = Label("completed", t); total = Label("total", t);
	}

	static void Lock(ThemeLockUnlockController c, int n, UIButton b, GameObject l, UILabel text, GameObject term)
	{
		// Only n = 2, 3, 4, 5 and 90 have fields on the controller; any other n leaves it
		// untouched.
		switch (n)
		{
			case 2: c.button_theme_2 = b; c.lock_theme_2 = l; c.button_text_theme_2 = text; c.unlock_term_theme_2 = term; break;
			case 3: c.button_theme_3 = b; c.lock_theme_3 = l; c.button_text_theme_3 = text; c.unlock_term_theme_3 = term; break;
			case 4: c.button_theme_4 = b; c.lock_theme_4 = l; c.button_text_theme_4 = text; c.unlock_term_theme_4 = term; break;
			case 5: c.button_theme_5 = b; c.lock_theme_5 = l; c.button_text_theme_5 = text; c.unlock_term_theme_5 = term; break;
			case 90: c.button_theme_90 = b; c.lock_theme_90 = l; c.button_text_theme_90 = text; c.unlock_term_theme_90 = term; break;
		}
	}

	// level list: MainMenuController.FillLevels puts the "level_button" prefabs into levels_grid
	static void Levels(MainMenuController m, GameObject ui, Action<GameObject> click)
	{
		var lv = m.container_levels = Obj("container_levels", ui, false);
		Button("button_back_to_theme_selection_from_levels", lv, click);
		Button("button_back_to_main_menu_from_levels", lv, click);
		// The scroll view's position and clip offset are fixed values; levels_grid below is its
		// child and starts empty.
		m.levelScroolView = Obj("level_scroll_view", lv).At(0, 685);
		m.levelScroolView.AddComponent<UIPanel>().clipOffset = new Vector2(0, -460.4977f);
		m.levels_grid = Obj("levels_grid", m.levelScroolView);
	}

	// settings: control schemes, tilt sensitivity, volumes, languages, menu music, quality popups
	static void Settings(MainMenuController m, GameObject ui, Action<GameObject> click)
	{
		var st = m.container_settings = Obj("container_settings", ui, false);
		Button("button_back_main_menu_from_settings", st, click);
		// Makes a button "controls_<n>", dispatched by name, and returns a sprite added to it,
		// e.g. Ctl("tiltright") → "controls_tiltright".
		UISprite Ctl(string n) => Button("controls_" + n, st, click).AddComponent<UISprite>();
		m.controls_left_button_sprite = Ctl("left"); m.controls_right_button_sprite = Ctl("right");
		m.controls_tilt_button_sprite = Ctl("tilt"); m.controls_tilt_button_right_sprite = Ctl("tiltright");
		m.controls_two_button_left_sprite = Ctl("twobuttonleft"); m.controls_two_button_right_sprite = Ctl("twobuttonright");
		m.controls_gamepad_sprite = Ctl("gamepad");
		m.SenseContainer = Obj("SenseContainer", st, false);
		// The two-button container starts shown and the tilt sensitivity container hidden.
		m.TwoButtonsContainer = Obj("TwoButtonsContainer", st);
		// All three scroll bars start at 0.5. A ValueHook Set parses the value with the invariant
		// culture, then passes the scroll bar to the controller method.
		m.settings_sense_slider = Slider<UIScrollBar>("settings_sense_slider", m.SenseContainer, 0.5f, m.SetSense);
		m.settings_sound_vol_slider = Slider<UIScrollBar>("settings_sound_vol_slider", st, 0.5f, m.music_volume);
		m.settings_sfx_vol_slider = Slider<UIScrollBar>("settings_sfx_vol_slider", st, 0.5f, m.sfx_volume);
		foreach (var l in new[] { "en", "tr", "de", "fr", "it", "ru", "es" }) Button("lang_" + l, st, click);
		// MainMenu adds MenuSoundPatch to ui before calling Settings, so this lookup finds it.
		var patch = ui.GetComponent<MenuSoundPatch>();
		var s0 = Button("button_menu_music_0", st).AddComponent<MenuSelectorButton>();
		var s1 = Button("button_menu_music_1", st).AddComponent<MenuSelectorButton>();
		// Both selectors share one list holding both sprites; s0 is the master.
		var all = new List<UISprite> { s0.gameObject.AddComponent<UISprite>(), s1.gameObject.AddComponent<UISprite>() };
		foreach (var s in new[] { s0, s1 }) { s.msp = patch; s.all = all; s.spr = s.GetComponent<UISprite>(); }
		s0.id = 0; s1.id = 1; s0.master = true;
		EventDelegate.Add(s0.GetComponent<UIButton>().onClick, s0.setSound_0);
		EventDelegate.Add(s1.GetComponent<UIButton>().onClick, s1.setSound_1);

		var qs = m.qsettingsui = Obj("QualitySettingsUI", st, false);
		var qm = qs.AddComponent<QualityManager>();
		var qh = qs.AddComponent<QualityManagerUIHelper>();
		qm.fps_panel = Obj("fps_panel", qs, false);
		qm.ApplyButton = Button("button_apply_quality", qs, () => qm.ApplySettings(), false);
		// sb is declared before Popup so the callback can capture it. It is assigned right after,
		// before any Set can run. The callback runs onSelection, then tick; keys read
		// "qsettings_<key>", e.g. "qsettings_aa".
		UIPopupList Pop(string key, string def)
		{
			SelectboxChanged sb = null;
			var p = Popup("popup_" + key, qs, def, pp => { sb.onSelection(); qm.tick(); });
			sb = p.gameObject.AddComponent<SelectboxChanged>();
			sb.playerpref_key = "qsettings_" + key; sb.pop = p; sb.qm = qm; sb.label = Label("label", p.gameObject);
			return p;
		}
		// Each popup goes to the matching field on both QualityManager and its UI helper.
		qm.aa = qh.aa = Pop("aa", "disabled"); qm.bloom = qh.bloom = Pop("bloom", "disabled");
		qm.cam_effect = qh.effect = Pop("cameraeffect", "disabled"); qm.vsync = qh.vsync = Pop("vsync", "disabled");
		qm.qmode = qh.qmode = Pop("qmode", "quality_normal");
		// Runs the controller's openQsettings first, then shows the quality page.
		Button("button_quality_settings", st, () => { m.openQsettings(); qs.SetActive(true); });
		Button("button_close_quality", qs, () => qs.SetActive(false));
	}

	// garage: one GarrageMenu per car id (index 7 for car 90) with tabs 0..3 over colours, decals, top decals and extras;
	// their buttons call MainMenuController.ButtonClicked by name (color_selection_N, decal_selection_N, top_decal_selection_N, other_selection_N)
	static void Garage(MainMenuController m, GarrageCarSelectorMenuHelper g, GameObject ui, List<GameObject> cars, CarStyleManager_new[] bodies, Action<GameObject> click)
	{
		// Builds one hidden GarrageMenu per car id, in CarIds order, so index 7 is car 90.
		var root = Obj("Garage", ui);
		for (int i = 0; i < CarIds.Length; i++)
		{
			var c = Obj("garage_car_" + CarIds[i], root, false);
			var gm = c.AddComponent<GarrageMenu>();
			// car and carTop both point at the same car, and every menu shares bodies[6] as
			// car6_special.
			gm.carType = CarIds[i]; gm.car = cars[i]; gm.carTop = cars[i]; gm.car6_special = bodies[6];
			// Each tab is a panel name, a button prefix and a count: colours
			// StaticManager.carColors.Count, decals 8, top decals 6, extras otherObjCount.
			var tabs = new[] { ("colors", "color_selection_", StaticManager.carColors.Count), ("decals", "decal_selection_", 8), ("top_decals", "top_decal_selection_", 6), ("extras", "other_selection_", StaticManager.otherObjCount) };
			var sprites = new List<UISprite>[tabs.Length];
			for (int t = 0; t < tabs.Length; t++)
			{
				// Tab buttons are named "0".."3" and handled by the menu's MenuButtonClick; the
				// light sprite of tab 0 starts as the active one.
				Button(t.ToString(), c, gm.MenuButtonClick);
				gm.button_lights.Add(Sprite("light_" + t, c, t == 0 ? "isik_active" : "isik_pasive"));
				var panel = Obj(tabs[t].Item1, c, false);
				gm.list_containers.Add(panel);
				sprites[t] = new List<UISprite>();
				// Selection buttons are named prefix + index, e.g. "decal_selection_3" in the
				// "decals" panel, and dispatch through ButtonClicked.
				for (int k = 0; k < tabs[t].Item3; k++) sprites[t].Add(Button(tabs[t].Item2 + k, panel, click).AddComponent<UISprite>());
			}
			var top2 = new List<UISprite>();
			// Four more top-decal buttons go into the top-decal panel (list_containers[2]) beside
			// the six from the loop.
			for (int k = 0; k < 4; k++) top2.Add(Button("top_decal_selection2_" + k, gm.list_containers[2], click).AddComponent<UISprite>());
			Button("button_back_from_garage", c, () => g.hideGarrage());
			// garageContainers and carIds grow in step, with each id stored as text, e.g. "90".
			g.garageContainers.Add(c); g.carIds.Add(CarIds[i].ToString());
			m.list_container_customize.Add(c);
			// Only car 0's button lists are handed to the menu controller.
			if (i == 0)
			{
				m.colorObjectsButtons = m.list_color_object_buttons_car_0 = sprites[0];
				m.decalObjectsButtons = m.list_decal_object_buttons_car_0 = sprites[1];
				m.topdecalObjectsButtons = sprites[2]; m.topdecalObjectsButtons2 = top2;
				m.otherObjectsButtons = m.otherObjectsButtons_2 = m.list_other_object_buttons_car_0 = sprites[3];
				m.container_customize = c;
			}
		}
		var presets = Obj("presets", root, false);
		for (int k = 0; k < 5; k++) m.presetObjectsButtons.Add(Button("preset_" + k, presets, click).AddComponent<UISprite>());
		m.lastBottomObject = m.container_car_buttons;
	}

	// ---- GameCenterDemo: the game services test scene (MainMenuCarSelector.OpenGameCenterTestScene) ----
	static void GameCenterDemo()
	{
		MainCamera();
		// The cars are built only for the style manager that the game services UI needs.
		Cars(out var styles, out _);
		var ui = Obj("UI");
		var skips = Label("skip_count", ui).gameObject.AddComponent<SkipLevelLabelUpdater>();
		var h = GameServiceUI(ui, styles, skips);
		GameCenter(h);
		Add<CloudManager>("CloudManager").gcmui = h;
		Add<NewIAPManager>("IAPManager");
		// Returns to the main menu by scene name.
		Button("button_anamenu", ui, () => SceneManager.LoadScene("anamenu"));
	}

	// ---- developer test scenes ----
	static void CloudTest()
	{
		MainCamera();
		var t = Add<CloudManagerTest>("CloudManagerTest");
		t.current = Label("current", t.gameObject);
		Button("button_ekle", t.gameObject, () => t.ekle()); Button("button_eksilt", t.gameObject, () => t.eksilt());
		Button("button_set", t.gameObject, () => t.set()); Button("button_get", t.gameObject, () => t.get());
	}

	static void CloudTest2()
	{
		MainCamera();
		// Unlike the main menu, this cloud manager gets no UI helper.
		Add<CloudManager>("CloudManager");
		var t = Add<CloudManagerTest2>("CloudManagerTest2");
		var o = t.gameObject;
		t.t0 = Label("t0", o); t.t1 = Label("t1", o); t.t2 = Label("t2", o); t.t3 = Label("t3", o); t.t4 = Label("t4", o);
		t.t5 = Label("t5", o); t.t6 = Label("t6", o); t.t90 = Label("t90", o); t.srights = Label("srights", o);
		Button("button_openanamenu", o, () => t.openanamenu()); Button("button_fill", o, () => t.Fill());
		Button("button_print_cloud", o, () => t.PrintAllCloud()); Button("button_print_prefs", o, () => t.PrintAllPrefs());
		Button("button_cloud_delete", o, () => t.CloudDelete()); Button("button_cloud_sync", o, () => t.CloudSync());
		Button("button_clear_prefs", o, () => t.ClearPrefs());
	}

	static void CloudTest3()
	{
		MainCamera();
		var t = Add<CloudManagerTest3>("CloudManagerTest3");
		t.current = Label("current", t.gameObject);
		Button("button_ekle", t.gameObject, () => t.ekle()); Button("button_eksilt", t.gameObject, () => t.eksilt());
		Button("button_set", t.gameObject, () => t.set()); Button("button_get", t.gameObject, () => t.get());
	}
}
