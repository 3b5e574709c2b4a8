// The mission mains no mission of InitMissions uses, each built as its prefab would hold it
// inside the FreeFlight scene and played through its own rule.
using System;
using UnityEngine;
using Xunit;

public class MissionMainTests : GameTest
{
	// FreeFlight past its start, in play of a mission of the given type; mission 1's pad stands for its start.
	static ManageMission Play(int type, float star3 = 2f, float star2 = 1f, float opt1 = 0f, float opt2 = 0f)
	{
		Config.showIntro = false;
		Load("FreeFlight");
		Engine.Run(1.1f);
		Config.currentMISSION = new OneMission { Id = 1, Type = type, star3 = star3, star2 = star2, opt1 = opt1, opt2 = opt2 };
		ManageMission manage = Find<ManageMission>("Missions");
		manage.currentMissionStart = manage.TutorialMission;
		Config.Step = Config.INMISSION;
		Config.MissionStep = 2;
		return manage;
	}

	// The mission prefab, "Mission" under its root, built as a template and instantiated as ManageMission does.
	static GameObject Spawn(Action<GameObject> build)
	{
		GameObject prefab = Engine.BuildAsset(() =>
		{
			GameObject root = Build.Obj("M0-prefab");
			GameObject mission = Build.Obj("Mission", root.transform);
			Build.Audio(mission);
			build(mission);
			return root;
		});
		return UnityEngine.Object.Instantiate(prefab).transform.Find("Mission").gameObject;
	}

	static Transform Player => GameObject.Find("Player").transform;

	static void MovePlayer(Vector3 pos, float seconds)
	{
		Player.position = pos;
		Player.rigidbody.velocity = Vector3.zero;
		Engine.Run(seconds);
	}

	static GameObject Body(string name, Transform parent, Vector3 pos, int layer = 0, bool kinematic = true)
	{
		GameObject go = Build.Obj(name, parent, pos);   // parents stand at the origin
		Build.Box(go, new Vector3(2f, 1f, 2f), false, layer);
		go.AddComponent<Rigidbody>().isKinematic = kinematic;
		return go;
	}

	static GameObject Trigger(string name, Transform parent, Vector3 pos, Type script)
	{
		GameObject go = Build.Obj(name, parent, pos);
		Build.Box(go, new Vector3(8f, 6f, 8f), true);
		go.AddComponent(script);
		return go;
	}

	// The magnet that Aimant holds under the Player's ladder.
	static Aimant Hook(Transform parent, Vector3 pos)
	{
		GameObject magnet = Body("Magnet", parent, pos, 11, false);
		magnet.rigidbody.useGravity = false;
		Build.Audio(magnet);
		Aimant hook = magnet.AddComponent<Aimant>();
		hook.firstJoin = magnet.transform;
		return hook;
	}

	// NoEscapeMagnet with its magnet and its landing pad "EndMissionCopter", off until the opponents are out.
	static void Magnet(GameObject m)
	{
		var n = m.AddComponent<NoEscapeMagnet>();
		n.audioOk = Build.Audio(Build.Obj("Ok", m.transform));
		n.myBeacon = Build.Obj("Beacon", m.transform);
		n.myRockets = Hook(m.transform, Player.position);
		MissionParts.EndPad(m.transform, Player.position + Vector3.right * 60f, false);
		m.transform.Find("EndMission").name = "EndMissionCopter";
	}

	// A car that a rocket can put out: AIMain and NoEscapeOne on a free body.
	static void Opponent(string name, Transform parent, Vector3 pos)
	{
		GameObject car = Body(name, parent, pos, 0, false);
		car.rigidbody.useGravity = false;
		car.AddComponent<AIMain>();
		car.AddComponent<NoEscapeOne>();
	}

	static void RocketHit(Vector3 pos)
	{
		Body("Rocket", null, pos, 8).tag = "Rocket";
		Engine.Run(0.1f);
	}

	static void Won(int stars)
	{
		Assert.Equal(0, Engine.ExceptionCount);
		Assert.Equal((int)Config.STEP_NAME.PLAYER_WIN, Config.Step);
		Assert.Equal(stars, Config.winNbStar);
	}

	static void Lost(string why)
	{
		Engine.Run(1.5f);
		Assert.Equal(0, Engine.ExceptionCount);
		Assert.Equal((int)Config.STEP_NAME.TIME_END, Config.Step);
		Assert.Contains("Mission  Failed\n" + why, GUI.FrameTexts);
	}

	[Fact]
	public void WreckGrabbedDroppedInTheYardThenLandingWinsAndMovesTheCopter()
	{
		ManageMission manage = Play(37);
		Vector3 p = Player.position, yard = p + Vector3.right * 60f, end = p + Vector3.forward * 60f;
		WreckMain main = Spawn(m =>
		{
			var w = m.AddComponent<WreckMain>();
			w.audioOk = Build.Audio(Build.Obj("Ok", m.transform));
			w.StepIntro = false;
			w.myBeacon = Build.Obj("Beacon", m.transform);
			w.beaconPos2 = Build.Obj("BeaconYard", m.transform, yard).transform;
			w.SlowModeGrab = Build.Obj("SlowGrab", m.transform);
			w.CameraFirstPos = Build.Obj("CamIntro", m.transform, p + new Vector3(0f, 20f, -30f)).transform;
			w.ForcePosHeli = Build.Obj("ForcePos", m.transform, p + Vector3.left * 50f).transform;

			w.myAimant = Hook(m.transform, p);

			GameObject wreck = Body("Wreck", Build.Obj("AllMagnet", m.transform).transform, p + Vector3.down, 11, false);
			wreck.tag = "Aimant";
			wreck.AddComponent<MeshRenderer>();
			wreck.AddComponent<CanMagnet>();

			Trigger("Yard", m.transform, yard, typeof(WreckEnd));
			GameObject slow = Build.Obj("SlowYard", m.transform, yard);
			Build.Box(slow, new Vector3(40f, 20f, 40f), true);
			slow.AddComponent<WreckSlowmode>().ID = 1;
			MissionParts.EndPad(m.transform, end, false);
		}).GetComponent<WreckMain>();
		HelicopterController heli = Player.GetComponent<HelicopterController>();
		float top = heli.FORWARD_MAXSPEED;
		Engine.Run(0.1f);
		Assert.True(main.myAimant.isMagnet);
		Assert.Equal(yard, main.myBeacon.transform.position);

		MovePlayer(yard + new Vector3(-15f, 2f, 0f), 0.1f);
		Assert.Equal(15f, heli.FORWARD_MAXSPEED);
		MovePlayer(yard + Vector3.up * 2f, 0.1f);
		Assert.Equal(1f, Config.currentScore2);
		Assert.False(main.myAimant.isMagnet);

		MovePlayer(end, 1.5f);
		Assert.Equal(top, heli.FORWARD_MAXSPEED);   // the last drop ends the slow mode
		Won(1);
		manage.onClickWinEndMission();
		Assert.Equal(p + Vector3.left * 50f, Player.position);
	}

	[Fact]
	public void DodgeCountsEachCarHitOnceAndFallingFromTheBridgeLoses()
	{
		Play(29);
		Vector3 p = Player.position;
		Vector3 car = p + Vector3.forward * 30f, other = p + Vector3.back * 30f;
		Spawn(m =>
		{
			m.AddComponent<DodgeMain>().balloonExplode = Engine.BuildAsset(() => Build.Obj("Balloon")).transform;
			Trigger("Fall", m.transform, p + Vector3.right * 40f, typeof(FallBridge));
			Body("Car1", m.transform, car).AddComponent<AIMain>();
			Body("Car2", m.transform, other).AddComponent<AIMain>();
		});
		foreach (Vector3 at in new[] { car, p, car, other }) MovePlayer(at, 0.1f);
		Assert.Equal(2f, Config.currentScore);

		MovePlayer(p + Vector3.right * 40f, 0.1f);
		Lost("Don't fall from the bridge !");
	}

	[Fact]
	public void SanglierCountsTheAnimalHitOnceThenLosesWhenTheTimeIsUp()
	{
		Play(27, opt1: 1.2f);
		Vector3 boar = Player.position + Vector3.forward * 30f;
		Spawn(m =>
		{
			m.AddComponent<SanglierMain>();
			GameObject animal = Body("Boar", m.transform, boar);
			animal.AddComponent<Animation>();
			Build.Obj<SkinnedMeshRenderer>("Mesh", animal.transform);
			animal.AddComponent<SanglierOne>();
		});
		foreach (Vector3 at in new[] { boar, boar + Vector3.back * 20f, boar }) MovePlayer(at, 0.3f);
		Assert.Equal(1f, Config.currentScore);
		Assert.Equal("death", GameObject.Find("Boar").animation.clip);
		Assert.Equal(1, Config.Step);
		Lost("Time is up...");
	}

	[Theory]
	[InlineData(2, typeof(ParkingMain), typeof(ParkingStar))]
	[InlineData(22, typeof(ParcoursMain), typeof(ParcoursStar))]
	public void StarsCollectedGradeTheLanding(int type, Type main, Type star)
	{
		Play(type, 2f, 1f);
		Vector3 p = Player.position;
		Spawn(m =>
		{
			m.AddComponent(main);
			Trigger("BonusA", m.transform, p + Vector3.forward * 30f, star);
			Trigger("BonusB", m.transform, p + Vector3.back * 30f, star);
			MissionParts.EndPad(m.transform, p + Vector3.right * 60f, true);
		});
		MovePlayer(p + Vector3.forward * 30f, 0.1f);
		MovePlayer(p + Vector3.forward * 30f, 0.1f);
		Assert.Null(GameObject.Find("BonusA"));
		MovePlayer(p + Vector3.right * 60f, 1.5f);
		Won(2);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void RescueWinsWhenTheAccidentIsReachedSlowlyInTime(bool reach)
	{
		Play(0, 3f, 1f, opt1: 5f);
		Vector3 accident = Player.position + Vector3.forward * 200f;
		Spawn(m => m.AddComponent<RescueMain>().Beacon = Build.Obj("Accident", m.transform, accident).transform);
		Engine.Run(1f);
		if (!reach) { Engine.Run(4.5f); Lost("It is too late..."); return; }
		Player.position = accident;
		Player.rigidbody.velocity = Vector3.forward * 40f;
		Engine.Frame(1f / 60f);
		Assert.Equal(1, Config.Step);
		Engine.Run(1f);
		Won(3);
	}

	[Fact]
	public void RadarFlashesWhenPassedFastAndTouchingTheCarArrestsIt()
	{
		ManageMission manage = Play(3, opt1: 1f);
		Vector3 p = Player.position;
		var radar = Build.Obj<RadarFlash>("Radar", null, p + Vector3.forward * 100f);
		radar.white = radar.gameObject.AddComponent<LensFlare>();
		Build.Audio(radar.gameObject);
		manage.Radar1 = radar.gameObject;
		AIMain car = Spawn(m =>
		{
			var main = m.AddComponent<RadarMain>();
			main.TimeToArrest = 1f;
			GameObject body = Body("Car", m.transform, p + Vector3.right * 50f);
			main.myAICar = body.AddComponent<AIMain>();
			body.AddComponent<RadarCollide>().myMission = main;
		}).GetComponentInChildren<AIMain>();
		Engine.Frame(1f / 60f);
		Assert.False(radar.audio.isPlaying);
		Player.position = radar.transform.position + Vector3.back * 30f;
		Player.rigidbody.velocity = Vector3.forward * 40f;
		Engine.Run(0.2f);
		Assert.True(radar.audio.isPlaying);
		Assert.True(radar.white.brightness > 0f);

		MovePlayer(car.transform.position, 0.5f);
		Assert.Equal(1, Config.Step);
		Engine.Run(0.6f);
		Assert.True(car.isFinnish);
		Won(1);
	}

	[Fact]
	public void BirdExtWinsWhenEveryAnimalIsOutGradingTheHurtOnes()
	{
		Play(19, 0f, 1f, opt1: 1f);
		Vector3 p = Player.position;
		Spawn(m =>
		{
			m.AddComponent<BirdExt>();
			var bird = Build.Obj<BirdExtOne>("Bird", m.transform, p + Vector3.forward * 40f);
			bird.gameObject.AddComponent<Animation>();
			bird.birdSound = new[] { Build.Audio(bird.gameObject).clip };
			bird.firstCHECK = bird.verylastCHECK = Build.Obj("BirdCheck", m.transform, p + new Vector3(0f, 20f, 100f)).transform;
			for (int i = 0; i < 2; i++)
			{
				GameObject wolf = Body("Wolf" + i, m.transform, p + new Vector3(40f * i - 20f, 0f, -40f));
				wolf.AddComponent<Animation>();
				Build.Audio(wolf);
				wolf.AddComponent<WolfOne>().firstCheck = Build.Obj<WolfCheck>("Out" + i, m.transform, p + new Vector3(40f * i - 20f, 0f, -25f));
			}
		});
		GameObject.Find("Wolf0").GetComponent<WolfOne>().GoNextCheck();
		MovePlayer(p + Vector3.forward * 36f, 3f);
		Assert.True(GameObject.Find("Bird").GetComponent<BirdExtOne>().isOut);
		Assert.True(GameObject.Find("Wolf0").GetComponent<WolfOne>().isOut);
		Assert.Equal(1, Config.Step);

		MovePlayer(p + new Vector3(20f, 0f, -40f), 0.1f);
		Assert.Equal(1f, Config.currentScore);
		Won(2);
	}

	[Fact]
	public void DemolitionFiresFromTheSecondButtonAndGradesTheThingsBlownUp()
	{
		Play(30, 2f, 1f);
		Vector3 p = Player.position;
		var launcher = Build.Obj<WeaponSystem>("Launcher", Player);
		launcher.rocketPrefab = Engine.BuildAsset(() =>
		{
			GameObject rocket = Body("Rocket", null, Vector3.zero, 8, false);
			rocket.AddComponent<Rocket>().rocketExplosion = Engine.BuildAsset(() => Build.Obj("Boom")).transform;
			return rocket;
		});
		Spawn(m =>
		{
			m.AddComponent<DemolitionHeli>().myRockets = launcher;
			for (int i = 0; i < 2; i++) Opponent("Thing" + i, m.transform, p + Vector3.forward * (50f + 20f * i));
			MissionParts.EndPad(m.transform, p + Vector3.right * 60f, true);
		});
		Engine.Frame(1f / 60f);
		Engine.PressKey("Brake");
		Engine.Frame(1f / 60f);
		Assert.NotNull(GameObject.Find("Rocket(Clone)"));

		RocketHit(p + Vector3.forward * 50f);
		Assert.Equal(1f, Config.currentScore);
		MovePlayer(p + Vector3.right * 60f, 1.5f);
		Won(2);
	}

	[Fact]
	public void NoEscapeCountsTheOpponentDestroyedByARocketOut()
	{
		Play(40, opt2: 2f);
		Vector3 p = Player.position + Vector3.forward * 50f;
		NoescapeMain main = Spawn(m =>
		{
			m.AddComponent<NoescapeMain>();
			Opponent("Opponent", m.transform, p);
		}).GetComponent<NoescapeMain>();
		Engine.Frame(1f / 60f);
		RocketHit(p);
		Assert.True(GameObject.Find("Opponent").GetComponent<NoEscapeOne>().isDead);
		Assert.Equal(1f, Config.currentScore);
		Assert.True(main.audio.isPlaying);
		Assert.Equal(0, Engine.ExceptionCount);
	}

	// Opponents out (isOUT) or escaped (finishOK) up to opt2 = 3: stars by the number out, none out loses.
	[Theory]
	[InlineData(false, 3, 3)]
	[InlineData(false, 2, 2)]
	[InlineData(false, 1, 1)]
	[InlineData(false, 0, 0)]
	[InlineData(true, 0, 0)]
	public void OpponentsOutGradeTheEndAndNoneOutLoses(bool magnet, int outs, int stars)
	{
		Play(41, 3f, 2f, opt2: 3f);
		dynamic main = Spawn(m => { if (magnet) Magnet(m); else m.AddComponent<NoescapeMain>(); })
			.GetComponent(magnet ? typeof(NoEscapeMagnet) : typeof(NoescapeMain));
		Engine.Frame(1f / 60f);
		for (int i = 0; i < 3; i++)
			if (i < outs) main.isOUT(false); else main.finishOK();
		if (outs == 0) { Lost("All opponents are escaped..."); return; }
		Won(stars);
	}

	[Fact]
	public void MagnetGrabbingTheOpponentPutsItOutAndOpensTheLandingPad()
	{
		Play(41, 1f, 1f, opt2: 1f);
		Vector3 p = Player.position;
		NoEscapeMagnet main = Spawn(m =>
		{
			Magnet(m);
			GameObject car = Body("Opponent", m.transform, p + Vector3.down, 11, false);
			car.tag = "Aimant";
			car.AddComponent<AIMain>();
			car.AddComponent<CanMagnet>();
			Build.Obj("CollidersWheels", car.transform);
			Build.Obj("Audio", car.transform);
		}).GetComponent<NoEscapeMagnet>();
		Engine.Run(0.1f);
		Assert.Equal(1f, Config.currentScore);
		Assert.Equal(3, Config.winNbStar);
		Assert.True(main.myBeacon.activeSelf);
		Assert.True(Find<Clignote>("EndMissionCopter").isWarning);
	}

	// The landing grades of the mains that count Config.currentScore: more is better, or fewer (Dodge, Sanglier);
	// the two-star grade of the first three is played above.
	[Theory]
	[InlineData(typeof(ParkingMain), 2f, 3)]
	[InlineData(typeof(ParkingMain), 0f, 1)]
	[InlineData(typeof(ParcoursMain), 2f, 3)]
	[InlineData(typeof(ParcoursMain), 0f, 1)]
	[InlineData(typeof(DemolitionHeli), 2f, 3)]
	[InlineData(typeof(DemolitionHeli), 0f, 1)]
	[InlineData(typeof(DodgeMain), 0f, 3)]
	[InlineData(typeof(DodgeMain), 1f, 2)]
	[InlineData(typeof(DodgeMain), 2f, 1)]
	[InlineData(typeof(SanglierMain), 0f, 3)]
	[InlineData(typeof(SanglierMain), 1f, 2)]
	[InlineData(typeof(SanglierMain), 2f, 1)]
	public void MissionOKGradesTheScore(Type mainClass, float score, int stars)
	{
		bool fewer = mainClass == typeof(DodgeMain) || mainClass == typeof(SanglierMain);
		Play(0, fewer ? 0f : 2f, 1f, opt1: 60f);
		dynamic main = Spawn(m => m.AddComponent(mainClass)).GetComponent(mainClass);
		Engine.Frame(1f / 60f);
		Config.currentScore = score;
		main.MissionOK();
		Assert.Equal(stars, Config.winNbStar);
		Assert.Equal(score.ToString(), Config.winScore);
	}
}
