// The mission flow in FreeFlight (pads, loading screen, Go, win and lost dialogs), as the host builds it.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// What the mission tests share: free flight past its start, a landing on a pad, the loading screen, Go.
public abstract class MissionTest : GameTest
{
	protected const float Frame = 1f / 60f;

	protected static Transform Player { get { return GameObject.Find("Player").transform; } }
	protected static ManageMission Manage { get { return Find<ManageMission>("Missions"); } }
	protected static bool Shown(string name) { return GameObject.Find(name) != null; }
	protected static bool OnScreen(string text) { return GUI.FrameTexts.Contains(text); }

	protected static void Begin()
	{
		Load("FreeFlight");
		Engine.PressKey("Escape");
		Engine.Run(1.1f);
	}

	// The copter still in the air at a point: the game's triggers see it there.
	protected static void Place(Vector3 position, float seconds = 0.1f)
	{
		Player.position = position;
		Player.rigidbody.velocity = Vector3.zero;
		Engine.Run(seconds);
	}

	// The copter set down on the ground at a point (its skids 0.9 m below its origin).
	protected static void Land(Vector3 ground, float seconds = 0.2f) { Place(ground + Vector3.up * 0.9f, seconds); }

	protected static void Click()
	{
		Engine.PointerDown(640f, 360f);
		Engine.Frame(Frame);
		Engine.PointerUp();
		Engine.Frame(Frame);
	}

	// The first input starts play (step 5 to 1).
	protected static void FirstInput()
	{
		Engine.SetAxis("Vertical2", 1f);
		Engine.Frame(0.02f);
		Engine.SetAxis("Vertical2", 0f);
		Engine.Frame(0.02f);
	}

	// Lands on the mission's pad, waits out the loading screen and presses Go; returns the mission's prefab.
	protected static GameObject Launch(int id)
	{
		Land(GameObject.Find("Pad" + id.ToString("00")).transform.position, 6f);
		Manage.onClickLaunchMission();
		Engine.Frame(Frame);
		return GameObject.Find("M" + id + "-prefab");
	}

	protected static Vector3 Pos(GameObject root, string path) { return root.transform.Find(path).position; }

	protected static T Child<T>(string parent, string name) where T : Component
	{
		return GameObject.Find(parent).transform.Find(name).GetComponent<T>();
	}

	protected static string[] Texts(string parent, params string[] names) { return names.Select(n => Child<Text>(parent, n).text).ToArray(); }
	protected static string[] Sprites(string parent) { return new[] { "Star1", "Star2", "Star3" }.Select(n => Child<Image>(parent, n).sprite.name).ToArray(); }
}

public class MissionFlowTests : MissionTest
{
	[Fact]
	public void LandingOnAPadShowsTheLoadingScreenAndGoStartsTheMission()
	{
		PlayerPrefs.SetInt("mission_4", 2);
		Config.Load();
		Begin();
		Vector3 pad = GameObject.Find("Pad04").transform.position;
		Land(pad);
		Assert.Equal(8, Config.Step);
		Assert.Equal(1, Config.MissionStep);
		Assert.False(Shown("AllControls"));
		Engine.Run(1.7f);
		Assert.False(Shown("LoadingMissionUI"));
		Engine.Run(0.2f);
		Assert.True(Shown("LoadingMissionUI"));
		Assert.Equal(new[] { "Checkpoint Course", "Finish the course", ": Achieve the Mission", ": Time <= 25 sec", ": No Rings touched",
			"Go through the checkpoints", "as fast as possible", "Don't touch the rings !" },
			Texts("UILoadingMission", "MissionNumber", "Objective", "Goal1", "Goal2", "Goal3", "Intro1", "Intro2", "Intro3"));
		Assert.Equal(new[] { "StarOn", "StarOn", "StarOff" }, Sprites("UILoadingMission"));

		// Escape while loading goes back to free flight where the copter landed; lifting off and landing again reloads.
		Engine.PressKey("Escape");
		Engine.Frame(Frame);
		Assert.Equal(5, Config.Step);
		Assert.Equal(0, Config.MissionStep);
		Assert.False(Shown("LoadingMissionUI"));
		Assert.True(Shown("AllControls"));
		Place(pad + Vector3.up * 30f);
		Land(pad, 2.1f);
		Engine.Run(3.6f);
		Assert.False(Shown("GoButton"));
		Engine.Run(0.2f);
		Assert.True(Shown("GoButton"));

		Player.position += Vector3.right * 3f;
		Manage.onClickLaunchMission();
		Engine.Frame(Frame);
		Assert.True(Shown("M4-prefab"));
		Assert.Equal(pad.x, Player.position.x, 2);   // at the pad's start spot
		Assert.False(Shown("Pad04") || Shown("Pad01") || Shown("LoadingMissionUI"));
		Assert.True(Shown("AllControls"));
		Assert.Equal(5, Config.Step);
		Assert.Equal(2, Config.MissionStep);
		FirstInput();
		Assert.Equal(1, Config.Step);
		Engine.Run(1f);
		Assert.StartsWith("Test your", Find<Text>("InstructionText").text);   // the mission started
		Assert.Equal(0, Engine.ExceptionCount);
	}

	// Mission 1 won with 2 stars (one collected): saved and added only when better; Continue or Escape ends it.
	[Theory]
	[InlineData(1, 2, 6, false)]
	[InlineData(3, 3, 5, true)]
	public void WinShowsCompletedWithTheStarsSavesABetterScoreAndItsEndReturnsToFreeFlight(int saved, int savedAfter, int starsAfter, bool escape)
	{
		PlayerPrefs.SetInt("mission_1", saved);
		PlayerPrefs.SetInt("stars", 5);
		Config.Load();
		Begin();
		GameObject root = Launch(1);
		Find<Write>("Main Camera").hasFailedExplication = true;   // as a lost try before this one leaves it
		FirstInput();
		Place(Pos(root, "Mission/Star1"));
		foreach (string check in new[] { "Check1", "Check2", "Check3" }) Place(Pos(root, "Checkpoints/" + check));
		Land(Pos(root, "EndMission"), 0.95f);
		Assert.Equal(9, Config.Step);
		Assert.Equal(3, Config.MissionStep);
		Assert.False(Shown("AllControls"));
		Assert.False(OnScreen("Mission  Completed !"));
		Engine.Run(1f);
		Assert.True(OnScreen("Mission  Completed !"));
		Assert.True(Shown("WinUI"));
		Assert.Equal("Stars collected : 1 ", Find<Text>("Score").text);
		Assert.Equal(new[] { "StarOn", "StarOn", "StarOff" }, Sprites("WinUI"));
		Assert.Equal(savedAfter, PlayerPrefs.GetInt("mission_1"));
		Assert.Equal(starsAfter, Config.STARS);
		Assert.Equal(starsAfter, PlayerPrefs.GetInt("stars"));

		if (escape) Engine.PressKey("Escape");
		else Manage.onClickWinEndMission();
		Engine.Run(0.2f);
		Assert.Equal(5, Config.Step);
		Assert.Equal(0, Config.MissionStep);
		Assert.False(Shown("M1-prefab") || Shown("WinUI"));
		Assert.True(Shown("Pad01") && Shown("AllControls"));
		Assert.Equal(Manage.StarOn, Child<Renderer>("Pad01", "Star" + savedAfter).material);   // the pad shows the saved stars
		if (savedAfter < 3) Assert.Equal(Manage.StarOff, Child<Renderer>("Pad01", "Star3").material);
		Assert.Equal(0, Engine.ExceptionCount);
	}

	// The rescue's loss (the copter touches the person) shows the reason; each button of the lost dialog.
	[Theory]
	[InlineData(2, "man", "Retry")]
	[InlineData(16, "woman", "Abort")]
	[InlineData(16, "woman", "Home")]
	public void HurtingThePersonFailsWithTheReasonAndTheLostDialogRetriesAbortsOrGoesHome(int id, string who, string button)
	{
		Begin();
		GameObject root = Launch(id);
		Engine.Run(2.1f);
		Click();
		FirstInput();
		Place(Pos(root, "Mission/Man") + Vector3.up * 1.5f, 1.1f);
		Assert.Equal(6, Config.Step);
		Assert.False(Shown("LostUI"));
		Engine.Run(1f);
		Assert.True(Shown("LostUI") && Shown("LostAbortButton"));
		Assert.Equal("Retry Mission", Child<Text>("LostRetryButton", "Text").text);
		Assert.Contains("Mission  Failed\nYou have hurt the " + who, GUI.FrameTexts);

		if (button == "Retry") Manage.onClickLostEndRetry();
		else if (button == "Abort") Manage.onClickLostEndAbort();
		else Find<LostGui>("LostBox").onClick_Home();
		Engine.Frame(Frame);
		if (button == "Home")
		{
			// Play again from the menu: free flight has no mission left, so a pad loads its mission.
			Assert.Equal("menu", Engine.CurrentScene);
			Load("FreeFlight");
			Land(GameObject.Find("Pad04").transform.position, 4f);
			Assert.True(Shown("LoadingMissionUI"));
			return;
		}
		Assert.False(Shown("LostUI") || Shown("M" + id + "-prefab"));
		if (button == "Abort")
		{
			Assert.True(Vector3.Distance(Child<Transform>("Pad16", "ReSpawn").position, Player.position) < 0.05f);
			Assert.True(Shown("Pad16") && Shown("AllControls"));
			Assert.Equal(5, Config.Step);
			Assert.Equal(0, Config.MissionStep);
			return;
		}
		Assert.Equal(8, Config.Step);
		Assert.True(Shown("LoadingMissionUI"));
		Engine.Run(3.9f);
		Manage.onClickLaunchMission();
		Engine.Frame(Frame);
		Assert.Equal(0, Find<RescueHeli>("Mission").Step);
		Assert.Equal(0, Find<ManBrain>("Man").stepAnim);
		Assert.Equal(0, Engine.ExceptionCount);
	}
}
