// Host: the command interpreter. One command per line; each echoes "> line", then prints what it shows; errors print "error: ...".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using GamepadInput;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Shell
{
	/// <summary>
	/// Set by the quit command or once the game has asked to quit; Program's read loop stops as
	/// soon as it is true.
	/// </summary>
	public static bool Done { get; private set; }
	/// <summary>
	/// Touches in progress, keyed by the exact name given to press: the finger id and the current
	/// position, which drag moves and release removes.
	/// </summary>
	static readonly Dictionary<string, (int id, Vector2 pos)> held = new Dictionary<string, (int, Vector2)>();
	/// <summary>
	/// Finger ids only grow, so a finger released and pressed again gets a new id.
	/// </summary>
	static int nextFinger;
	static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
	/// <summary>
	/// Looked up by reflection; when GameObject has no such field this is null and SceneObjects
	/// then filters nothing out.
	/// </summary>
	static readonly FieldInfo assetField = typeof(GameObject).GetField("isAsset", BindingFlags.Instance | BindingFlags.NonPublic);

	public static void Execute(string line)
	{
		line = (line ?? "").Trim();
		// Blank lines and # comments are skipped before the echo, so they leave no trace in the
		// output.
		if (line.Length == 0 || line.StartsWith("#")) return;
		var o = Console.Out;
		o.WriteLine("> " + line);
		var p = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// The text after the command word with its inner spaces kept, so commands that use rest
		// work on names with spaces, e.g. "click Main Menu/Play" gives "Main Menu/Play".
		string rest = line.Substring(p[0].Length).Trim();
		// An exception thrown inside a method called by send arrives wrapped in
		// TargetInvocationException; the handler prints the inner message instead.
		try { Run(p, rest, o); }
		catch (Exception e) { o.WriteLine("error: " + (e is TargetInvocationException && e.InnerException != null ? e.InnerException : e).Message); }
		// Checked after every line, even one that failed, so a quit the game requested during the
		// command ends the session with a single notice.
		if (EngineHost.QuitRequested && !Done) { o.WriteLine("quit: the game called Application.Quit"); Done = true; }
	}

	static void Run(string[] p, string rest, TextWriter o)
	{
		switch (p[0])
		{
			case "click": UICamera.Click(Need(rest)); break;
			case "frames": EngineHost.RunFrames(int.Parse(Arg(p, 1), Inv)); break;
			case "seconds": EngineHost.RunSeconds(F(Arg(p, 1))); break;
			case "wait": Wait(F(Arg(p, 1))); break;
			// Key names parse case-insensitively, so "key space" and "key Space" give the same
			// KeyCode.
			case "key": EngineHost.PressKey(Enum.Parse<KeyCode>(Arg(p, 1), true)); break;
			case "keyup": EngineHost.ReleaseKey(Enum.Parse<KeyCode>(Arg(p, 1), true)); break;
			case "tilt": EngineHost.SetAcceleration(new Vector3(F(Arg(p, 1)), F(Arg(p, 2)), F(Arg(p, 3)))); break;
			case "pad":
				// Example: "pad axis leftstick 0 1" holds the left stick full up until another
				// axis command sets it.
				if (Arg(p, 1) == "axis") GamePad.SetAxis(Enum.Parse<GamePad.Axis>(Arg(p, 2), true), new Vector2(F(Arg(p, 3)), F(Arg(p, 4))));
				else if (p[1] == "button") GamePad.PressButton(Enum.Parse<GamePad.Button>(Arg(p, 2), true));
				else throw new ArgumentException("pad axis <stick> <x> <y> | pad button <name>");
				break;
			case "press":
			{
				if (held.ContainsKey(rest)) throw new ArgumentException(rest + " is already pressed");
				// The touch lands on the object's world x and y; z is dropped.
				var pos = Need(rest).transform.position;
				held[rest] = (nextFinger, new Vector2(pos.x, pos.y));
				// Uses the id just stored, then advances the counter.
				EngineHost.TouchBegin(nextFinger++, held[rest].pos);
				break;
			}
			case "release":
				if (!held.TryGetValue(rest, out var r)) throw new ArgumentException(rest + " is not pressed");
				EngineHost.TouchEnd(r.id); held.Remove(rest);
				break;
			case "drag":
			{
				if (!held.TryGetValue(Arg(p, 1), out var h)) throw new ArgumentException(p[1] + " is not pressed");
				// Offsets add up: pressed at (100, 200), "drag Button 5 -10" moves the finger to
				// (105, 190) and a second identical drag to (110, 180).
				h.pos = new Vector2(h.pos.x + F(Arg(p, 2)), h.pos.y + F(Arg(p, 3)));
				// h is a copy taken from the dictionary, so it must be written back for the next
				// drag to start from the new position.
				held[p[1]] = h;
				EngineHost.TouchMove(h.id, h.pos);
				break;
			}
			case "touch": case "untouch": case "trigger": case "untrigger":
				// The word picks the flags: touch and trigger begin contact, their un- forms end
				// it, and only the trigger pair marks it as a trigger.
				EngineHost.Contact(Need(Arg(p, 1)), Need(Arg(p, 2)), !p[0].StartsWith("un"), p[0].EndsWith("trigger"));
				break;
			// One frame is run after the click so that what the button did shows up before the
			// next command.
			case "gui": EngineHost.ClickGuiButton(rest); EngineHost.RunFrames(1); break;
			case "send": Send(p, o); break;
			// Unlike most commands, show also accepts inactive objects.
			case "show": Show(FindAny(rest) ?? throw new ArgumentException("no object " + rest), o); break;
			case "scene":
				o.WriteLine("scene " + SceneManager.GetActiveScene().name);
				// Only roots are listed; names starting with ~ are host helpers such as GoKit's
				// driver object and are hidden.
				foreach (var g in SceneObjects().Where(g => g.transform.parent == null && !g.name.StartsWith("~")))
					o.WriteLine("  " + g.name + (g.activeSelf ? "" : " (inactive)"));
				break;
			case "prefs": Prefs(o); break;
			case "background": EngineHost.ApplicationPause(true); break;
			case "foreground": EngineHost.ApplicationPause(false); break;
			case "load": EngineHost.LoadScene(Unlocked(rest)); break;
			case "quit": Done = true; break;
			default: throw new ArgumentException("unknown command " + p[0]);
		}
	}

	// A level scene ("Scenes/<t>/<t>_<l>", or its bare name) opens only when its "<t>_<l>" key is 1, as in the menu.
	static string Unlocked(string scene)
	{
		// Example: "Scenes/2/2_3" and "2_3" both check key 2_3; "splash" does not match and loads
		// without a check.
		var m = System.Text.RegularExpressions.Regex.Match(scene, @"^(?:Scenes/\d+/)?(\d+_\d+)$");
		if (m.Success && PlayerPrefs.GetInt(m.Groups[1].Value, 0) != 1) throw new ArgumentException(scene + " is locked: " + m.Groups[1].Value + " is not 1");
		return scene;
	}

	/// <summary>
	/// i counts words with the command as 0, so "frames" alone reports missing argument 1 of
	/// frames.
	/// </summary>
	static string Arg(string[] p, int i) => i < p.Length ? p[i] : throw new ArgumentException("missing argument " + i + " of " + p[0]);
	static float F(string s) => float.Parse(s, Inv);
	/// <summary>
	/// Only objects active in the hierarchy count here.
	/// </summary>
	static GameObject Need(string name) => Find(name, false) ?? throw new ArgumentException("no active object " + name);

	// An object by name, or by a path "root/child/..." from a root of that name (Unity's GameObject.Find form).
	static GameObject Find(string name, bool inactive)
	{
		int i = name.IndexOf('/');
		var root = i < 0 ? name : name.Substring(0, i);
		// GameObject.Find sees active objects only; when inactive ones are allowed, the first
		// scene object with exactly the root name is taken instead.
		var g = GameObject.Find(root) ?? (inactive ? SceneObjects().FirstOrDefault(x => x.name == root) : null);
		if (g != null && i >= 0) g = g.Child(name.Substring(i + 1));
		// Without inactive, a found object that is not active in the hierarchy, as a child under
		// an active root can be, still gives null.
		return g == null || inactive || g.activeInHierarchy ? g : null;
	}

	// Frames in step with the clock, for work that takes real time (downloads), until s seconds pass or a scene loads.
	static void Wait(float s)
	{
		var scene = SceneManager.GetActiveScene().name;
		var end = DateTime.UtcNow.AddSeconds(s);
		// Stops early when the scene changes or the game asks to quit, so waiting through a
		// loading step returns as soon as the new scene is up.
		while (DateTime.UtcNow < end && SceneManager.GetActiveScene().name == scene && !EngineHost.QuitRequested)
		{
			EngineHost.RunFrames(1);
			// Sleeping one frame's time per frame keeps game time near real time, e.g. a FrameTime
			// of 0.02 sleeps 20 ms.
			System.Threading.Thread.Sleep((int)(EngineHost.FrameTime * 1000));
		}
	}

	// Scene objects, active or not (prefab assets left out).
	static IEnumerable<GameObject> SceneObjects() =>
		Resources.FindObjectsOfTypeAll(typeof(GameObject)).Cast<GameObject>().Where(g => g != null && !(assetField != null && (bool)assetField.GetValue(g)));
	static GameObject FindAny(string name) => Find(name, true);

	static void Send(string[] p, TextWriter o)
	{
		var go = Need(Arg(p, 1));
		// Form: send <object> <Component> <method> [argument...]; the component is matched by its
		// short type name, and the first match wins.
		var c = go.GetComponents<Component>().FirstOrDefault(x => x.GetType().Name == Arg(p, 2)) ?? throw new ArgumentException(p[1] + " has no " + p[2]);
		// Words from the fifth on are joined with single spaces, so a string argument can hold
		// spaces but not runs of them.
		string arg = p.Length > 4 ? string.Join(" ", p.Skip(4)) : null;
		// with an argument: a method taking one int, float, bool or string; without: one whose parameters are all optional
		var m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public).FirstOrDefault(x => x.Name == Arg(p, 3) && (arg == null
			? x.GetParameters().All(q => q.IsOptional) : x.GetParameters().Length == 1 && Convert(arg, x.GetParameters()[0].ParameterType, out _)))
			?? throw new ArgumentException(p[2] + " has no usable public method " + p[3]);
		// Every parameter starts at its default; with an argument, the single parameter's slot is
		// then overwritten.
		object[] args = m.GetParameters().Select(q => q.DefaultValue).ToArray();
		if (arg != null) Convert(arg, m.GetParameters()[0].ParameterType, out args[0]);
		var r = m.Invoke(c, args);
		// Void methods print nothing; a null result prints "= null".
		if (m.ReturnType != typeof(void)) o.WriteLine("= " + (r ?? "null"));
	}

	/// <summary>
	/// Up to two decimals with trailing zeros dropped, e.g. (1.5, 0, 2.25).
	/// </summary>
	static string V(Vector3 v) => "(" + v.x.ToString("0.##", Inv) + ", " + v.y.ToString("0.##", Inv) + ", " + v.z.ToString("0.##", Inv) + ")";
	static string C(Color c) => "(" + c.r.ToString("0.##", Inv) + ", " + c.g.ToString("0.##", Inv) + ", " + c.b.ToString("0.##", Inv) + ", " + c.a.ToString("0.##", Inv) + ")";

	static bool Convert(string s, Type t, out object v)
	{
		v = null;
		// A string parameter accepts any argument, so a one-parameter method taking a string
		// always matches.
		if (t == typeof(string)) { v = s; return true; }
		if (t == typeof(int) && int.TryParse(s, NumberStyles.Integer, Inv, out var i)) { v = i; return true; }
		if (t == typeof(float) && float.TryParse(s, NumberStyles.Float, Inv, out var f)) { v = f; return true; }
		// bool.TryParse takes true or false in any letter case.
		if (t == typeof(bool) && bool.TryParse(s, out var b)) { v = b; return true; }
		return false;
	}

	static void Show(GameObject g, TextWriter o)
	{
		var pos = g.transform.position;
		// Prints activeSelf/activeInHierarchy, e.g. "active true/false" for an object switched on
		// under an inactive parent; rotation appears only when it is not zero.
		o.WriteLine(g.name + ": active " + g.activeSelf.ToString().ToLower() + "/" + g.activeInHierarchy.ToString().ToLower()
			+ ", position " + V(pos) + (g.transform.eulerAngles == Vector3.zero ? "" : ", rotation " + V(g.transform.eulerAngles)));
		var l = g.GetComponent<UILabel>(); if (l != null) o.WriteLine("  label: " + l.text + (l.fontStyle == FontStyle.Normal ? "" : " (" + l.fontStyle + ")"));
		var s = g.GetComponent<UISprite>(); if (s != null) o.WriteLine("  sprite: " + s.spriteName);
		var tx = g.GetComponent<UITexture>(); if (tx != null) o.WriteLine("  texture: " + (tx.mainTexture == null ? "none" : tx.mainTexture.width + "x" + tx.mainTexture.height));
		var w = g.GetComponent<UIWidget>(); if (w != null) o.WriteLine("  alpha: " + w.alpha.ToString("0.##", Inv) + ", color " + C(w.color));
		var sr = g.GetComponent<SpriteRenderer>(); if (sr != null) o.WriteLine("  sprite renderer: " + (sr.enabled ? "on" : "off") + ", " + (sr.sprite != null ? sr.sprite.name : "none") + ", color " + C(sr.color));
		var fl = g.GetComponent<LensFlare>(); if (fl != null) o.WriteLine("  flare: " + (fl.enabled ? "on" : "off") + ", brightness " + fl.brightness.ToString("0.##", Inv));
		var vc = g.GetComponent<NWH.VehiclePhysics.VehicleController>();
		if (vc != null) o.WriteLine("  vehicle: steering " + vc.input.Horizontal.ToString("0.##", Inv) + ", throttle " + vc.input.Vertical.ToString("0.##", Inv)
			+ ", handbrake " + vc.input.Handbrake.ToString("0.##", Inv) + ", brakes " + (vc.brakes.Active ? "on" : "off") + ", gear " + vc.transmission.Gear);
		var orbit = g.GetComponent<bl_CameraOrbit>(); if (orbit != null) o.WriteLine("  orbit: " + (orbit.enabled ? "on" : "off") + ", view point " + orbit.ViewPoint);
		var pa = g.GetComponent<UIPanel>(); if (pa != null) o.WriteLine("  panel alpha: " + pa.alpha.ToString("0.##", Inv));
		// A button is mentioned only when it is disabled.
		var b = g.GetComponent<UIButton>(); if (b != null && !b.enabled) o.WriteLine("  button: disabled");
		var sl = g.GetComponent<UISlider>(); if (sl != null) o.WriteLine("  value: " + sl.value.ToString("0.###", Inv));
		var pl = g.GetComponent<UIPopupList>(); if (pl != null) o.WriteLine("  value: " + pl.value);
		// Skipped when a SpriteRenderer was found, since its line already gave the sprite and
		// colour.
		var r = g.GetComponent<Renderer>(); if (r != null && sr == null) o.WriteLine("  material: " + r.material.name + ", color " + C(r.material.color) + ", receive shadows " + r.receiveShadows.ToString().ToLower());
		var a = g.GetComponent<AudioSource>(); if (a != null) o.WriteLine("  audio: " + (a.clip != null ? a.clip.name : "none") + (a.isPlaying ? ", playing" : ", stopped") + ", volume " + a.volume.ToString("0.###", Inv));
	}

	// PlayerPrefs are saved on every change to playerprefs.json under persistentDataPath; list them from there.
	static void Prefs(TextWriter o)
	{
		var file = Path.Combine(Application.persistentDataPath, "playerprefs.json");
		// Ordinal order gives a stable listing; a key found under two kinds keeps the value read
		// last.
		var all = new SortedDictionary<string, string>(StringComparer.Ordinal);
		// With no file the listing is just "prefs (0)".
		if (File.Exists(file))
			foreach (var kind in JsonDocument.Parse(File.ReadAllText(file)).RootElement.EnumerateObject())
				foreach (var kv in kind.Value.EnumerateObject())
					all[kv.Name] = kv.Value.ValueKind == JsonValueKind.String ? "\"" + kv.Value.GetString() + "\"" : kv.Value.GetRawText();
		o.WriteLine("prefs (" + all.Count + ")");
		foreach (var kv in all) o.WriteLine("  " + kv.Key + " = " + kv.Value);
	}
}
