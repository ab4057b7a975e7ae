// Host: the program a user starts. Loads "splash", runs the player loop and reads commands from standard input.
using System;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		EngineHost.Reset();
		Scenes.RegisterAll();
		EngineHost.SceneLoaded += path => Console.Out.WriteLine("scene: " + path);
		EngineHost.LoadScene("splash");
		EngineHost.RunFrames(5);
		string line;
		while (!Shell.Done && (line = Console.In.ReadLine()) != null)
			Shell.Execute(line);
		return 0;
	}
}
