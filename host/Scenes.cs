// Host: registers every scene and prefab that the game loads (what Unity's build settings and Resources folder held).
public static class Scenes
{
	public static void RegisterAll()
	{
		MenuScenes.Register();
		LevelScenes.Register();
		Prefabs.Register();
	}
}
