// The checkpoint courses (1, 4, 19), the ladder rescue (2, 16) and Tempest Hill (9), each with its win rule.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionCourseTests : MissionTest
{
	static Color Lit(GameObject root, string check) { return root.transform.Find("Checkpoints/" + check).GetComponent<Renderer>().material.color; }

	static Vector3 Drift(float seconds)
	{
		Vector3 from = Player.position;
		Engine.Run(seconds);
		Vector3 d = Player.position - from;
		d.y = 0f;
		return d;
	}

	// Tutorial (type 33): stars collected give the stars, 1 + one a star (one star taken: the win-dialog test).
	[Theory]
	[InlineData(0, 1)]
	[InlineData(2, 3)]
	public void TutorialCheckpointsLightInOrderThenTheBlinkingPadWinsWithTheStarsCollected(int taken, int stars)
	{
		Begin();
		GameObject root = Launch(1);
		CheckWarn check1 = root.transform.Find("Checkpoints/Check1").GetComponent<CheckWarn>();
		FirstInput();
		Assert.Equal(check1.color1, Lit(root, "Check1"));
		Assert.Equal(check1.color2, Lit(root, "Check2"));

		Place(Pos(root, "Checkpoints/Check2"));   // out of order: nothing
		Assert.True(Shown("Check1"));
		Place(Pos(root, "Checkpoints/Check1"));
		Assert.False(Shown("Check1"));
		Assert.Equal(check1.color1, Lit(root, "Check2"));
		Land(Pos(root, "EndMission"), 1f);   // not blinking yet
		Assert.Equal(1, Config.Step);

		for (int i = 1; i <= taken; i++) Place(Pos(root, "Mission/Star" + i));
		Assert.Equal(taken, Config.currentScore);
		Place(Pos(root, "Checkpoints/Check2"));
		Place(Pos(root, "Checkpoints/Check3"));
		Assert.True(root.transform.Find("EndMission").GetComponent<Clignote>().isWarning);
		Assert.Contains("Good Work ! Land on the pad", GUI.FrameTexts);
		Land(Pos(root, "EndMission"), 1f);
		Assert.Equal(9, Config.Step);
		Assert.Equal(stars, Config.winNbStar);
		Assert.Equal(0, Engine.ExceptionCount);
	}

	// Timed rings (type 5): within star2 seconds and no ring touched 3 stars, a ring touched 2, too slow 1.
	[Theory]
	[InlineData(4, false, 0f, 3)]
	[InlineData(4, true, 0f, 2)]
	[InlineData(19, false, 31f, 1)]
	public void TimedRingCourseCountsTimeAndRingTouchesIntoTheStars(int id, bool touch, float late, int stars)
	{
		Begin();
		GameObject root = Launch(id);
		FirstInput();
		Engine.Run(8.1f);   // the instruction hides the labels for 8 s
		Assert.Contains("Time : " + Config.winScore + " sec", GUI.FrameTexts);
		Assert.True(float.Parse(Config.winScore, System.Globalization.CultureInfo.InvariantCulture) > 8f);
		Assert.Contains("Touched Ring : NO", GUI.FrameTexts);
		if (touch)
		{
			Place(Pos(root, "Checkpoints/Check1/RingLeft") + Vector3.left * 1.25f);   // the ring's side, not its opening
			Assert.True(Shown("Check1"));
			Assert.Contains("Touched Ring : YES", GUI.FrameTexts);
		}
		foreach (CheckWarn gate in root.transform.Find("Checkpoints").GetComponentsInChildren<CheckWarn>())
		{
			if (gate.nextCheck == null) Engine.Run(late);
			Place(gate.transform.position);
			Assert.False(gate.gameObject.activeSelf);
		}
		Land(Pos(root, "EndMission"), 1f);
		Assert.Equal(9, Config.Step);
		Assert.Equal(stars, Config.winNbStar);
		Engine.Run(1f);
		Assert.Equal("Time : " + Config.winScore + " sec", Find<Text>("Score").text);
		Assert.Equal(0, Engine.ExceptionCount);
	}

	// A ring's side reaches out of its gate's trigger, so grazing it on the way through costs the star.
	[Fact]
	public void GrazingARingSideWhilePassingThroughTheGateCostsTheStar()
	{
		Begin();
		GameObject root = Launch(4);
		FirstInput();
		Vector3 gate = Pos(root, "Checkpoints/Check1");
		// North through the opening at 25 m/s, the copter's left edge 0.3 m into the left side (inner edge 5 m out).
		for (float z = -8f; z <= 8f; z += 0.5f)
		{
			Player.position = gate + new Vector3(-3.8f, 0f, z);
			Engine.Frame(0.02f);
		}
		Assert.False(Shown("Check1"));
		for (int i = 2; i <= 5; i++) Place(Pos(root, "Checkpoints/Check" + i));
		Land(Pos(root, "EndMission"), 1f);
		Assert.Equal(9, Config.Step);
		Assert.Equal(2, Config.winNbStar);
	}

	// The ladder rescue on mission 16: intro, beacon, slow mode, ladder, the person climbs aboard, back to the pad; one star taken.
	[Fact]
	public void LadderRescueLowersTheLadderHoldsTheCopterTakesThePersonAboardAndLandingWins()
	{
		Begin();
		GameObject root = Launch(16);
		RescueHeli rescue = Find<RescueHeli>("Mission");
		ManBrain person = rescue.myMan;
		HelicopterController heli = Player.GetComponent<HelicopterController>();
		Engine.Run(1f);
		Click();   // too early to skip the intro
		Engine.Run(1f);
		Assert.Equal(0, rescue.Step);
		Assert.False(Shown("AllControls"));
		Assert.StartsWith("A woman need", Find<Text>("InstructionText").text);
		Click();
		Assert.Equal(1, rescue.Step);
		Assert.True(Shown("AllControls"));
		Assert.Equal(person.transform.position, rescue.Beacon.position);
		Assert.Contains("Go help the woman", GUI.FrameTexts);

		FirstInput();
		float speed = heli.FORWARD_MAXSPEED;
		Place(Pos(root, "Mission/Star1"));
		Place(Pos(root, "Mission/SlowMode"));
		Assert.Equal(2, rescue.Step);
		Assert.Equal(15f, heli.FORWARD_MAXSPEED);
		Assert.True(Shown("SecondButton") && Shown("CheckLadder"));
		Assert.False(Shown("Beacon"));
		Engine.PressKey("Brake");
		Engine.Run(1f);
		Assert.True(rescue.myLadder.TargetSpeed > 0f);

		Vector3 hold = rescue.CheckLadder.transform.position;
		Place(hold + Vector3.back * 4f);
		Assert.Equal(5, rescue.Step);
		Assert.False(Shown("AllControls") || Shown("CheckLadder"));
		var seen = new System.Collections.Generic.HashSet<int>();
		for (float t = 0f; t < 30f && rescue.Step == 5; t += 0.25f)
		{
			Engine.Run(0.25f);
			Assert.True(Vector3.Distance(hold, Player.position) < 1f);
			seen.Add(person.stepAnim);
			if (person.stepAnim == 2) Assert.True(rescue.myLadder.isLadderReady);   // walks once the ladder is down
		}
		Assert.Superset(new System.Collections.Generic.HashSet<int> { 2, 3, 10 }, seen);   // walked, climbed, aboard
		Assert.Equal(6, rescue.Step);
		Assert.False(person.HidePerso.activeSelf);
		Assert.True(rescue.myLadder.TargetSpeed < 0f);   // winched up again
		Assert.True(Shown("AllControls"));
		Assert.Equal(speed, heli.FORWARD_MAXSPEED);
		Assert.Equal(Pos(root, "EndMission"), rescue.Beacon.position);
		Assert.True(root.transform.Find("EndMission").GetComponent<Clignote>().isWarning);
		Engine.Run(1.5f);
		Assert.StartsWith("Go back", Find<Text>("InstructionText").text);

		Land(Pos(root, "EndMission"), 1f);
		Assert.Equal(9, Config.Step);
		Assert.Equal(2, Config.winNbStar);
		Assert.Equal(0, Engine.ExceptionCount);
	}

	// Mission 2's storm blows the copter sideways in the air, under a rainy sky that clears with the mission.
	[Fact]
	public void RescueTempestBlowsTheCopterAndTheSkyClearsAfterTheMission()
	{
		Begin();
		Launch(2);
		Assert.True(Shown("SkyRain"));
		Assert.False(Shown("SkyNorm"));
		Engine.Run(2.1f);
		Click();
		FirstInput();
		Place(Player.position + Vector3.up * 30f, 2f);   // the first gust blows 3.5 s after Go
		Assert.True(Drift(1.5f).magnitude > 3f);

		Manage.onClickLostEndAbort();   // as the pause menu's Abort
		Engine.Frame(Frame);
		Assert.False(Shown("SkyRain"));
		Assert.True(Shown("SkyNorm"));
		Assert.Equal(0f, Player.GetComponent<HelicopterController>().tempestRight);
		Assert.Equal(0, Engine.ExceptionCount);
	}

	// Gusts, the cylinders taken after 3 s on the hilltop, then the pad wins; both stars taken.
	[Fact]
	public void TempestHillGustsPushLandingOnTheHillTakesTheCylindersAndThePadWins()
	{
		Begin();
		GameObject root = Launch(9);
		TempestMain tempest = Find<TempestMain>("Mission");
		Engine.Run(2.1f);
		Assert.False(Shown("Beacon") || Shown("Star2"));
		Click();
		Assert.False(tempest.StepIntro);
		Assert.True(Shown("Beacon") && Shown("Star2") && Shown("AllControls"));
		Assert.Contains("Go to the top of the Hill", GUI.FrameTexts);

		FirstInput();
		Place(Pos(root, "Mission/Star1"), 3.6f);
		Assert.True(Drift(1.5f).magnitude > 3f);
		Place(Pos(root, "Mission/Star2"));
		Assert.Equal(2, Config.currentScore);

		Vector3 top = tempest.Colis.transform.position + Vector3.right * 6f;
		Land(top, 2.5f);
		Assert.True(tempest.SlowMode);
		Assert.True(Shown("Colis"));
		Engine.Run(1.2f);
		Assert.False(Shown("Colis"));
		Assert.Equal(Pos(root, "EndMission"), tempest.myBeacon.transform.position);
		Assert.True(root.transform.Find("EndMission").GetComponent<Clignote>().isWarning);
		Assert.StartsWith("Good", Find<Text>("InstructionText").text);

		Land(Pos(root, "EndMission"), 1f);
		Assert.Equal(9, Config.Step);
		Assert.Equal(3, Config.winNbStar);
		Assert.Equal(0, Engine.ExceptionCount);
	}
}
