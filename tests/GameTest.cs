using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a fresh run of the game: its own persistentDataPath (so empty PlayerPrefs),
/// an empty world, and the game's static fields back at their start values.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));

	protected readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", dataPath);
		Console.SetOut(output);
		Restart();
	}

	/// <summary>Starts the game as the host does: scene "splash", then the player loop.</summary>
	protected void StartGame()
	{
		Scenes.RegisterAll();
		EngineHost.LoadScene("splash");
		EngineHost.RunFrames(5);
	}

	/// <summary>Host commands, as a user types them.</summary>
	protected static void Run(params string[] lines)
	{
		foreach (string line in lines) Shell.Execute(line);
	}

	/// <summary>The menu after the first-run quality choice.</summary>
	protected void StartToMenu()
	{
		StartGame();
		Run("click button_quality_hi", "click button_next", "frames 100");
	}

	/// <summary>From the menu, a level as its level button opens it (the level unlocked), past the countdown.</summary>
	protected void OpenLevel(int theme, int level)
	{
		StartToMenu();
		PlayerPrefs.SetInt(theme + "_" + level, 1);
		PlayerPrefs.SetInt("load_theme", theme);
		PlayerPrefs.SetInt("load_level", level);
		Run("load Scenes/" + theme + "/" + theme + "_" + level, "seconds 5");
	}

	protected static bool Active(string name) => GameObject.Find(name) != null;

	protected static string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

	/// <summary>The start values of the game's and the host's static fields, read before any test runs.</summary>
	static readonly List<(FieldInfo field, object value)> startValues = ReadStartValues();

	static List<(FieldInfo, object)> ReadStartValues()
	{
		var values = new List<(FieldInfo, object)>();
		foreach (Type t in typeof(StaticManager).Assembly.GetTypes().Concat(typeof(Shell).Assembly.GetTypes()))
			if (!t.IsGenericTypeDefinition)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsLiteral && !f.IsInitOnly) values.Add((f, Copy(f.GetValue(null))));
		return values;
	}

	static object Copy(object v) => v is Array a ? a.Clone() : v is ICollection && v.GetType().IsGenericType ? Activator.CreateInstance(v.GetType(), v) : v;

	/// <summary>A new start of the program on the same saved data.</summary>
	protected void Restart()
	{
		EngineHost.Reset();
		foreach (var (field, value) in startValues) field.SetValue(null, Copy(value));
	}

	public void Dispose()
	{
		EngineHost.Reset();
		Console.SetOut(console);
		try { Directory.Delete(dataPath, true); } catch (IOException) { }
	}
}
