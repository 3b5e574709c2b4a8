using UnityEngine;
using Xunit;

public class EngineAndConfigTests : GameTest
{
	// Config is the start of the program: the 20 missions, and the saved ad provider (the other saved settings are read back by their jobs' tests).
	[Fact]
	public void ConfigStartsWithTheMissionsAndReadsBackTheAdProvider()
	{
		Assert.Equal(Enumerable(1, 20), Config.AllMissions.ConvertAll(m => m.Id));

		PlayerPrefs.SetInt("pubprovider", 1);
		Config.Load();
		Assert.Equal(1, Config.PubProvider);
		Assert.Equal(20, Config.AllMissions.Count);
	}

	[Fact]
	public void ClignoteBlinksThroughInvokeInScaledTime()
	{
		Engine.RegisterScene("Blink", () =>
		{
			GameObject pad = Build.Obj("Pad");
			pad.AddComponent<MeshRenderer>();
			pad.AddComponent<Clignote>().colorWarn = Color.red;
		});
		Engine.LoadScene("Blink");
		Engine.Frame(1f / 60f);
		Material material = GameObject.Find("Pad").renderer.material;
		Assert.Equal(Color.red, material.color);

		Engine.Run(1.05f);
		Assert.Equal(Color.white, material.color);

		Time.timeScale = 0f;
		Engine.Run(3f);
		Assert.Equal(Color.white, material.color);

		Time.timeScale = 1f;
		Engine.Run(0.6f);
		Assert.Equal(Color.red, material.color);

		GameObject.Find("Pad").GetComponent<Clignote>().setWarning(false);
		Engine.Run(2f);
		Assert.Equal(Color.white, material.color);
	}

	static System.Collections.Generic.List<int> Enumerable(int from, int to)
	{
		var list = new System.Collections.Generic.List<int>();
		for (int i = from; i <= to; i++) list.Add(i);
		return list;
	}
}
