// Escort (3, 12, 18), fire fighting (5, 14), police chase (6), radar find (7) and
// spotlight find (15), played in FreeFlight with the host's mission prefabs; the Player is placed where
// the flight would take it, the game's triggers, mission mains, ManageMission, WinGui and LostGui do the rest.
using UnityEngine;
using Xunit;

public class MissionTaskTests : MissionTest
{
	static Transform Camera { get { return GameObject.Find("Main Camera").transform; } }

	// Landed on the pad, loading screen, Go, first input.
	static GameObject Start(int id)
	{
		Begin();
		GameObject root = Launch(id);
		FirstInput();
		Assert.Equal(1, Config.Step);
		return root;
	}

	// Keeps the copter 15 m above and 10 m south of a target, frame by frame, while the mission is in play.
	static void Follow(Transform target, float seconds)
	{
		for (int i = 0; i < seconds * 60f && Config.Step == Config.INMISSION; i++)
			Place(target.position + new Vector3(0f, 15f, -10f), Frame);
	}

	static float Flat(Vector3 a, Vector3 b) { a.y = b.y = 0f; return Vector3.Distance(a, b); }

	// The win dialog a second after the win, with the stars given and saved.
	static void Won(int id, int stars)
	{
		Assert.Equal(9, Config.Step);
		Engine.Run(1.1f);
		Assert.True(OnScreen("Mission  Completed !"));
		Assert.Equal(stars, Config.winNbStar);
		Assert.Equal(stars, PlayerPrefs.GetInt("mission_" + id));
		Assert.Equal(0, Engine.ExceptionCount);
	}

	// The escort's rule: the vehicle drives to the finish, which stops it; landing on the pad then wins
	// with stars from the largest distance (FollowCar's unit, metres / 1.5): <= star3 three, <= star2 two, else one.
	[Theory]
	[InlineData(3, 45f, 3)]    // 30 <= 50
	[InlineData(12, 75f, 2)]   // 50: over 40, within 55
	[InlineData(18, 90f, 1)]   // 60 over 50: the police copter, 25 m up
	public void EscortedVehicleDrivesToTheFinishWhichStopsItThenLandingWinsByTheLargestDistance(int id, float trail, int stars)
	{
		GameObject root = Start(id);
		CarAIControlLighto car = Find<FollowCar>("Mission").aiCar.GetComponent<CarAIControlLighto>();
		Vector3 start = car.transform.position;
		for (int i = 0; i < 60 * 60 && car.driving; i++)
		{
			Vector3 behind = car.transform.position - car.transform.forward * trail;
			Place(new Vector3(behind.x, 12f, behind.z), Frame);
		}
		Assert.False(car.driving);
		Assert.True(Flat(car.transform.position, start) > 300f);
		Assert.True(Flat(car.transform.position, Pos(root, "FinishEscort")) < 18f);   // stopped at the finish trigger
		Vector3 stopped = car.transform.position;
		Engine.Run(1f);
		Assert.Equal(stopped, car.transform.position);
		Assert.Equal(1, Config.Step);
		Assert.True(OnScreen("Good job.Land on the pad"));
		Assert.InRange(Config.currentScore, trail / 1.5f - 1f, trail / 1.5f);
		Assert.True(OnScreen("Max Distance : " + Config.currentScore.ToString("F1") + " m"));

		Land(Pos(root, "EndMission"), 1f);
		Won(id, stars);
	}

	// The escort's loss: hovering by the pad, the car gets past DistanceFailed (80 in mission 3): lost, and the car stops.
	[Fact]
	public void FallingBehindPastTheFailDistanceLosesAndStopsTheCar()
	{
		Start(3);
		CarAIControlLighto car = Find<FollowCar>("Mission").aiCar.GetComponent<CarAIControlLighto>();
		float distance = 0f;
		for (int i = 0; i < 30 * 60 && Config.Step == Config.INMISSION; i++)
		{
			distance = Mathf.Floor(Flat(car.transform.position, Player.position)) / 1.5f;
			Engine.Frame(Frame);
		}
		Assert.Equal(6, Config.Step);
		Assert.InRange(distance, 78.5f, 80f);   // the last frame in play was within it
		Assert.False(car.driving);
		Engine.Run(1.1f);
		Assert.True(OnScreen("Mission  Failed\nYou have been outrun..."));
		Assert.True(Shown("LostUI"));
	}

	// The fire rule (stars collected: = star3 2 three, = star2 1 two, else one): the bucket fills in the
	// lake, climbs out full, the second button pours it over each fire until it is out; all out, landing wins.
	[Theory]
	[InlineData(5, 2, 3)]
	[InlineData(14, 1, 2)]
	[InlineData(14, 0, 1)]
	public void BucketFillsInTheLakePutsOutEachFireAndLandingWinsByTheStarsCollected(int id, int taken, int stars)
	{
		GameObject root = Start(id);
		CanadairMain main = Find<CanadairMain>("Mission");
		Bucket bucket = main.myBucket;
		Engine.Run(2.1f);
		Click();   // ends the view of the fires
		Assert.False(main.StepIntro);
		for (int i = 1; i <= taken; i++) Place(Pos(root, "Mission/Star" + i));
		Assert.Equal(taken, Config.currentScore);

		Vector3 lake = Pos(root, "Lake");
		Place(new Vector3(lake.x, 5f, lake.z), 0.5f);   // low over the water: the bucket hangs in it
		Assert.True(bucket.isWatter);
		Engine.Run(7f);
		Assert.Equal(1f, main.FillwaterCL);
		Engine.SetAxis("Vertical2", 1f);   // climb straight out
		Engine.Run(2f);
		Engine.SetAxis("Vertical2", 0f);
		Assert.False(bucket.isWatter);

		CanadairFire[] fires = root.transform.Find("Mission/AllFire").GetComponentsInChildren<CanadairFire>();
		Assert.Equal(id == 5 ? 3 : 2, fires.Length);
		for (int i = 0; i < fires.Length; i++)
		{
			Place(fires[i].transform.position + Vector3.up * 20f, 0.5f);
			Assert.True(OnScreen("Above fire  : YES"));
			Engine.PressKey("Brake");
			Engine.Run(2.8f);
			Assert.True(fires[i].isLife <= 0f);
			Assert.False(fires[i].transform.Find("ColFire").gameObject.activeSelf);
			Engine.PressKey("Brake");   // stop pouring
			Engine.Run(1f);
			Assert.False(main.isVidange);
			if (i < fires.Length - 1) Assert.True(OnScreen("Fire Extinguished : " + (i + 1) + " / " + fires.Length));
		}
		Assert.True(main.FillwaterCL > 0.5f);   // about 0.04 a second of pouring
		Assert.True(OnScreen("Good Work ! Land on the pad"));
		Assert.True(root.transform.Find("EndMission").GetComponent<Clignote>().isWarning);

		Land(Pos(root, "EndMission"), 1f);
		Won(id, stars);
	}

	// Police chase (6), and the chase rule: the camera within 40 m of the beacon for 5 s (out of range the
	// capture drains) captures the robber; stars from the whole seconds since Go: <= star3 50 three, <= star2 75 two.
	[Theory]
	[InlineData(10f, 3)]   // the instruction hides the HUD for the first 10 s
	[InlineData(50f, 2)]
	[InlineData(72f, 1)]
	public void PoliceChaseCapturesNearTheBeaconAndGradesTheTime(float late, int stars)
	{
		GameObject root = Start(6);
		Transform beacon = GameObject.Find("Beacon").transform;
		CarAIControlLighto robber = root.transform.Find("RobberCar").GetComponent<CarAIControlLighto>();
		Engine.Run(late);
		Follow(beacon, 3f);
		Assert.True(ChaseMission.isCHASING);
		float progress = ChaseMission.chasingProgress;
		Assert.InRange(progress, 45f, 60f);
		Assert.True(OnScreen("Target Capture: " + progress.ToString("f0") + " %"));

		Place(beacon.position + new Vector3(150f, 15f, 0f), 1f);
		Assert.False(ChaseMission.isCHASING);
		Assert.True(ChaseMission.chasingProgress < progress - 10f);

		Follow(beacon, 10f);
		Assert.False(robber.driving);
		Won(6, stars);
	}

	// Radar find (7): playerRadar sets the radar's blip speed from the camera's distance to the robber (capped at
	// the radar's range), and the capture, which Write shows for it, wins.
	[Fact]
	public void RadarBlipsFasterNearTheRobberAndTheCaptureWins()
	{
		Start(7);
		RadarController radar = Find<RadarController>("Radar");
		Transform robber = GameObject.Find("RobberCar").transform;
		Place(robber.position + new Vector3(0f, 15f, -600f), 11f);   // and past the instruction that hides the HUD
		Assert.Equal(2f, radar.RadarSpeed);   // out of range: the slowest blip
		Follow(robber, 2f);
		float distance = Vector3.Distance(Camera.position, robber.position);
		Assert.True(distance < 40f);
		Assert.Equal(distance / 400f * 2f, radar.RadarSpeed, 2);
		Assert.True(OnScreen("Target Capture: " + ChaseMission.chasingProgress.ToString("f0") + " %"));

		Follow(robber, 5f);
		Won(7, 3);
	}

	// Spotlight find (15), and its rule (<= star3 125 three, <= star2 150 two): near the hidden car nothing is
	// captured until the marker area (DockerBslow2) starts the search; then 5 s near its goal capture it.
	[Theory]
	[InlineData(0f, 3)]
	[InlineData(115f, 2)]
	[InlineData(140f, 1)]
	public void SpotlightSearchStartsInTheMarkerAreaThenTheCameraNearTheGoalCaptures(float late, int stars)
	{
		GameObject root = Start(15);
		ChaseMission1 main = Find<ChaseMission1>("Mission");
		Transform goal = main.goalCapture;
		Engine.Run(late);
		Place(goal.position + new Vector3(0f, 15f, -10f), 2f);
		Assert.False(ChaseMission1.isCHASING);
		Assert.Equal(0f, ChaseMission1.chasingProgress);
		Assert.False(main.targetobj.activeSelf);

		Place(Pos(root, "MarkerArea") + Vector3.up * 10f, 7f);   // the search's instruction hides the HUD
		Assert.True(main.targetobj.activeSelf && goal.gameObject.activeInHierarchy);
		Follow(goal, 2f);
		Assert.True(ChaseMission1.isCHASING);
		Assert.True(OnScreen("Target Capture: " + ChaseMission1.chasingProgress.ToString("f0") + " %"));
		Follow(goal, 5f);
		Won(15, stars);
	}
}
