using UnityEngine;
using Xunit;

public class EngineAndConfigTests : GameTest
{
	[Fact]
	public void ConfigStartsWithTheMissionsAndReadsBackTheSavedSettings()
	{
		Assert.Equal(20, Config.AllMissions.Count);
		Assert.Equal(Enumerable(1, 20), Config.AllMissions.ConvertAll(m => m.Id));

		PlayerPrefs.SetInt("stars", 17);
		PlayerPrefs.SetInt("car", 2);
		PlayerPrefs.SetFloat("color-r", 0.5f);
		PlayerPrefs.SetFloat("color-g", 0.25f);
		PlayerPrefs.SetFloat("color-b", 0f);
		PlayerPrefs.SetInt("lefthand", 1);
		PlayerPrefs.SetInt("muteall", 1);
		PlayerPrefs.SetInt("pad", 2);
		PlayerPrefs.SetInt("quality", -1);
		PlayerPrefs.SetInt("pubprovider", 1);
		Config.Load();

		Assert.Equal(17, Config.STARS);
		Assert.Equal(2, Config.CAR);
		Assert.Equal(new Color(0.5f, 0.25f, 0f), Config.COLORCAR);
		Assert.True(Config.leftHand);
		Assert.True(Config.muteAll);
		Assert.Equal(2, Config.PadMode);
		Assert.Equal(-1, Config.Quality);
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
