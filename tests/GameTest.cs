// Shared start for the tests: the engine, Config and the saved settings are static, so every test
// starts from a clean engine with the host's scenes registered, one test at a time.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
	protected GameTest()
	{
		Engine.Reset();
		Engine.SetScreen(1280, 720, 160f);
		Engine.Platform = RuntimePlatform.LinuxPlayer;
		Config.Load();
		Scenes.Register();
	}

	/// <summary>Loads a scene as the game does and runs its first frame.</summary>
	protected static void Load(string scene)
	{
		Engine.LoadScene(scene);
		Engine.Frame(1f / 60f);
	}

	protected static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}
}
