// Registers the game's scenes and resources with the engine stand-in, as the Unity build settings and Resources folder would.
using UnityEngine;

public static class Scenes
{
	static readonly string[] images = { "img/a1n2", "img/bucket0", "img/bucket1", "img/docker0", "img/docker1", "img/ladder0", "img/ladder1", "img/rocket0", "img/rocket1" };

	public static void Register()
	{
		Engine.RegisterScene("Menu", MenuScene.Build);
		Engine.RegisterScene("Garage", GarageScene.Build);
		Engine.RegisterScene("FreeFlight", FreeFlightScene.Build);
		foreach (string path in images) Engine.RegisterResource(path, Build.Blank());
		MissionPrefabs.Register();
	}
}
