// Cow rescue (8, 20), cargo drop (13), hijacked tank (10, 17) and boat landing (11),
// played in FreeFlight with the host's mission prefabs; the Player is placed where the flight would take it, the
// game's triggers, mission mains, ManageMission and WinGui do the rest.
using System.Linq;
using UnityEngine;
using Xunit;

public class MissionCargoTests : MissionTest
{
	// Landed on the pad, loading screen, Go, first input.
	static GameObject Start(int id)
	{
		Begin();
		GameObject root = Launch(id);
		FirstInput();
		Assert.Equal(1, Config.Step);
		return root;
	}

	static void Won(int stars)
	{
		Assert.Equal(9, Config.Step);
		Engine.Run(1.1f);
		Assert.True(OnScreen("Mission  Completed !"));
		Assert.Equal(0, Engine.ExceptionCount);
		if (stars > 0) Assert.Equal(stars, Config.winNbStar);
	}

	// The cow rule (stars collected: >= star3 2 three, >= star2 1 two, else one): the zone around the cow
	// slows the copter, the ladder check 12 m above it takes the cow aboard, carried into the farm's drop it lands and wins.
	[Theory]
	[InlineData(8, 0, 1)]
	[InlineData(20, 1, 2)]
	[InlineData(8, 2, 3)]
	public void CowIsHookedAtTheLadderCheckInSlowModeAndLandingItAtTheFarmWinsByTheStarsCollected(int id, int taken, int stars)
	{
		GameObject root = Start(id);
		FlyingCowMission main = Find<FlyingCowMission>("Mission");
		HelicopterController heli = Player.GetComponent<HelicopterController>();
		float top = heli.FORWARD_MAXSPEED;
		for (int i = 1; i <= taken; i++) Place(Pos(root, "Mission/Star" + i));
		Assert.Equal(taken, Config.currentScore);

		Place(Pos(root, "Mission/CheckLadder") + Vector3.up * 20f);   // the zone around the cow
		Assert.Equal(2, main.Step);
		Assert.Equal(15f, heli.FORWARD_MAXSPEED);
		Place(Pos(root, "Mission/CheckLadder"));
		Assert.Equal(6, main.Step);
		Assert.False(main.Cow.activeSelf);
		Assert.True(main.cowNm.gameObject.activeInHierarchy);
		Assert.Equal(top, heli.FORWARD_MAXSPEED);
		Assert.Equal(Pos(root, "Mission/Beacon2pos"), main.Beacon.position);

		Vector3 farm = Pos(root, "Farm");
		Place(farm + Vector3.up * 14f);
		Assert.True(main.Cow.activeSelf);
		Assert.False(main.cowNm.gameObject.activeInHierarchy);
		Assert.Equal(0f, main.Cow.transform.position.y);
		Assert.InRange(Vector3.Distance(main.Cow.transform.position, farm), 0f, 2f);
		Won(stars);
	}

	// Hovers with the magnet (6.7 m under the copter) on the container.
	static void Grab(CanMagnet can) { Place(can.transform.position + new Vector3(0f, 6.75f, -0.5f), 0.2f); }

	// The cargo rule (no container turned over three stars, else the star collected = star2 1 two, else one):
	// the magnet grabs a container, the second button drops it, each one carried into the bin counts; all in, landing wins.
	[Theory]
	[InlineData(false, false, 3)]
	[InlineData(true, true, 2)]
	[InlineData(true, false, 1)]
	public void MagnetCarriesEachContainerToTheBinSecondButtonDropsItAndAFlippedOneCostsTheThirdStar(bool flip, bool star, int stars)
	{
		GameObject root = Start(13);
		Aimant magnet = Find<DockerBoat>("Mission").myAimant;
		CanMagnet[] cans = root.GetComponentsInChildren<CanMagnet>();
		Engine.Run(2.1f);
		Click();   // ends the intro view
		if (star) Place(Pos(root, "Mission/Star1"));
		Place(Pos(root, "Mission/GrabZone"));

		CanMagnet first = cans[0];
		Grab(first);
		Assert.True(first.isConnect && magnet.isMagnet);
		Vector3 held = first.transform.position;
		Place(Player.position + Vector3.up * 10f);
		Assert.Equal(held.y + 10f, first.transform.position.y, 1);
		Engine.PressKey("Brake");
		Engine.Frame(Frame);
		Assert.False(first.isConnect || magnet.isMagnet);
		Assert.Null(first.GetComponent<FixedJoint>());
		Place(Player.position + Vector3.up * 10f, 1.1f);
		Assert.Equal(held.y + 10f, first.transform.position.y, 1);   // left where it was dropped
		if (flip) first.transform.rotation = Quaternion.Euler(0f, 0f, 180f);
		Engine.Frame(Frame);
		Assert.Equal(flip, first.isFlip);
		Assert.Equal(flip ? 1f : 0f, Config.currentScore3);

		Vector3 bin = Pos(root, "Mission/DockerBend");
		for (int i = 0; i < cans.Length; i++)
		{
			Grab(cans[i]);
			Assert.True(cans[i].isConnect);
			Place(bin, i == 0 ? 6.1f : 0.1f);   // the platform's instruction hides the count for 6 s
			Assert.True(cans[i].isInTrash);
			Assert.False(cans[i].isConnect || magnet.isMagnet);
			Assert.Equal(i + 1, Config.currentScore2);
			if (i == 0) Assert.True(OnScreen("Containers Unloaded : 1 / 3") && OnScreen("Correct side up: " + (flip ? "NO" : "YES")));
		}
		Assert.True(OnScreen("Good Job ! Land on the pad"));
		Assert.True(GameObject.Find("EndMission").GetComponent<Clignote>().isWarning);
		Land(Pos(root, "EndMission"), 0.9f);
		Won(stars);
	}

	// Keeps the Player 10 m up, 40 m behind the tank and facing it, for a while or until a rocket is gone.
	static void Chase(Transform tank, float seconds, Rocket rocket = null)
	{
		for (int i = 0; i < seconds * 60f && (rocket is null || rocket != null); i++)
		{
			Player.position = tank.position - tank.forward * 40f + Vector3.up * 10f;
			Player.rotation = Quaternion.LookRotation(tank.position - Player.position);
			Player.rigidbody.velocity = Vector3.zero;
			Engine.Frame(Frame);
		}
	}

	static Rocket Fire()
	{
		Engine.PressKey("Brake");
		Engine.Frame(Frame);
		return Object.FindObjectsOfType<Rocket>().Single();
	}

	// The tank rule (whole seconds since Go: <= star3 three, <= star2 two, else one): the second button
	// fires a rocket from the copter, homing only within autoRocketDist of the tank; two hits destroy it and win.
	[Theory]
	[InlineData(10, 0f, 3)]
	[InlineData(17, 60f, 2)]   // 50 < time <= 75
	[InlineData(17, 80f, 1)]
	public void RocketsFromTheSecondButtonLockOnNearTheTankAndTwoHitsWinByTheTime(int id, float late, int stars)
	{
		GameObject root = Start(id);
		NoEscapeRocket main = Find<NoEscapeRocket>("Mission");
		Transform tank = root.transform.Find("Tank");
		for (float t = 0f; t < late; t += 0.5f) Engine.Frame(0.5f);
		Assert.True(main.distance > main.autoRocketDist);
		Rocket wild = Fire();
		Assert.False(wild.isTeteChercheuse);
		Assert.InRange(Vector3.Distance(wild.transform.position, Player.position), 3f, 6f);   // under the nose
		Engine.Run(4.1f);   // its life runs out
		Assert.Equal(100f, NoEscapeRocket.healthPunzer);

		Chase(tank, 1f);
		Assert.Equal(main.target, main.myRockets.currentTarget);
		for (int hit = 1; hit <= 2; hit++)
		{
			Player.rotation *= Quaternion.Euler(0f, 10f, 0f);   // aimed off: it turns onto the tank
			Rocket homing = Fire();
			Assert.True(homing.isTeteChercheuse);
			Chase(tank, 4.5f, homing);
			Assert.True(homing == null);
			if (hit == 1) Assert.InRange(NoEscapeRocket.healthPunzer, 6f, 50f);
		}
		Assert.True(NoEscapeRocket.healthPunzer <= 0f);
		Assert.False(main.aicar.driving);
		Assert.True(main.DestroyFire.activeSelf);
		Won(stars);
	}

	// The boat rule (landed backwards three stars, else whole seconds since the first input <= star2 40 two,
	// else one): the boat sails east; flying over its aft-deck pad does nothing, landing on it wins.
	[Theory]
	[InlineData(0f, "NO", 2)]
	[InlineData(180f, "YES", 3)]
	public void LandingOnTheSailingBoatsAftDeckPadWinsByTheTimeAndBackwardsByThreeStars(float yaw, string backwards, int stars)
	{
		GameObject root = Start(11);
		Transform boat = root.transform.Find("Boat");
		Vector3 from = boat.position;
		Engine.Run(1f);
		Assert.InRange(boat.position.x - from.x, 3.5f, 4.5f);
		Assert.Equal(from.z, boat.position.z, 2);

		Player.rotation = boat.rotation * Quaternion.Euler(0f, yaw, 0f);
		Place(Pos(root, "Boat/EndMission") + Vector3.up * 4f, 1.5f);
		Assert.Equal(1, Config.Step);
		Assert.True(OnScreen("Time : 2 sec") && OnScreen("Backwards  : " + backwards));
		Land(Pos(root, "Boat/EndMission"), 0.9f);
		Won(stars);
		Assert.Equal("Time : 3 sec", Find<UnityEngine.UI.Text>("Score").text);
	}
}
