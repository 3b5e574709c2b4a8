// The FreeFlight scene as its Unity scene file holds it: Player, camera, HUD and touch controls, dialogs, mission pads, bonus stars, the world.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using B = global::Build;

public static class FreeFlightScene
{
	// The Player's body box: 3 x 2.4 x 8 m, centre 0.3 m up, so its bottom (and the skids) lie 0.9 m below the origin.
	static readonly Vector3 BodySize = new Vector3(3f, 2.4f, 8f);
	static readonly Vector3 BodyCenter = new Vector3(0f, 0.3f, 0f);
	const float RestHeight = 0.9f;

	// The ten bonus stars, in the air between the pads, inside the map limit (1250 m).
	static readonly Vector3[] StarSpots =
	{
		new Vector3(0f, 15f, -780f), new Vector3(-600f, 25f, -400f), new Vector3(600f, 25f, -400f),
		new Vector3(-200f, 40f, 0f), new Vector3(200f, 30f, 400f), new Vector3(-1000f, 20f, 200f),
		new Vector3(1000f, 35f, -200f), new Vector3(-400f, 50f, 800f), new Vector3(400f, 20f, 850f),
		new Vector3(0f, 60f, 1100f),
	};

	public static void Build()
	{
		// Order matters only where one Awake reads what another sets; roots wake in this order.
		World();
		Player();
		MainCamera();
		Controls();
		B.Obj<ManageGUI>("GuiControl");
		ManageMission manage = Missions();   // before the dialogs: their buttons are wired to it
		Dialogs(manage, out PauseGui pause, out WinGui win, out LostGui lost);
		Stars();
		Quality();
		Effects();
		Ads(pause, win, lost);

		B.Audio(B.Obj("ClicButton"), 0.2f);
		B.Obj<EventSystem>("EventSystem");
	}

	// Light, sky, the ground (a box standing for the terrain, top at y = 0), water on layer 4, the intro camera.
	static void World()
	{
		var light = B.Obj<Light>("Directional light", null, new Vector3(0f, 300f, 0f));
		light.transform.rotation = Quaternion.Euler(50f, -30f, 0f);

		GameObject sky = B.Obj("SkyBox");
		B.Obj<MeshRenderer>("SkyNorm", sky.transform).material = Mat("SkyNormal");
		var rain = B.Obj<MeshRenderer>("SkyRain", sky.transform);
		rain.material = Mat("SkyRain");
		rain.gameObject.SetActive(false);

		var ground = B.Obj<Terrain>("Ground", null, new Vector3(0f, -1f, 0f));
		B.Box(ground.gameObject, new Vector3(4000f, 2f, 4000f));

		// After the ground: where both tops meet the ray at y = 0 the later box is the hit, so the lake reads as water.
		GameObject water = B.Obj("Water", null, new Vector3(0f, -1f, -1250f));
		B.Box(water, new Vector3(800f, 2f, 300f), false, 4);
		water.AddComponent<MeshRenderer>().material = Mat("Water");

		// MyGame plays the intro step when this object exists; Escape ends it.
		GameObject intro = B.Obj("IntroCam", null, new Vector3(0f, 80f, -1100f));
		intro.AddComponent<Camera>().enabled = false;
		intro.AddComponent<Animation>().clip = "IntroCam";
		intro.transform.LookAt(MissionLayout.Pad(3));
	}

	// The Player stands on the start spot, its box resting on the ground top.
	static void Player()
	{
		GameObject player = B.Obj("Player", null, MissionLayout.PlayerStart + Vector3.up * RestHeight);
		player.tag = "Body";
		player.layer = 8;
		var body = B.Box(player, BodySize);
		body.center = BodyCenter;
		var rb = player.AddComponent<Rigidbody>();
		rb.mass = 1000f;   // a light helicopter: the tempest gusts push with thousands of newtons
		rb.constraints = RigidbodyConstraints.FreezeRotation;
		rb.interpolation = RigidbodyInterpolation.Interpolate;
		B.Audio(player, 2f, true);   // engine sound (HelicopterController)

		var heli = player.AddComponent<HelicopterController>();
		player.AddComponent<PlayerMoveCopter2>();
		player.AddComponent<MyGame>();
		player.AddComponent<InputClavier>();
		player.AddComponent<InputTactil>();
		player.AddComponent<InputGyro>();
		var gyro = player.AddComponent<GyroManage>();
		player.AddComponent<Ombre>();

		B.Obj<MeshRenderer>("Model", player.transform).material = Mat("Helicopter");
		heli.pale = B.Obj<MeshRenderer>("Pale", player.transform, new Vector3(0f, 1.5f, 0f)).transform;
		B.Obj("PlayerLadder", player.transform, new Vector3(0f, -RestHeight, 0.5f));

		// Police lights and siren (GyroManage), off at start.
		gyro.gyro1 = Gyrophare("GyroLeft", player.transform, new Vector3(-0.6f, 1.4f, 1f));
		gyro.gyro2 = Gyrophare("GyroRight", player.transform, new Vector3(0.6f, 1.4f, 1f));
		GameObject siren = B.Obj("Siren", player.transform);
		B.Audio(siren, 2f, true);
		gyro.audioSiren = siren.AddComponent<Siren>();
	}

	static Gyrophare Gyrophare(string name, Transform parent, Vector3 pos)
	{
		var g = B.Obj<Gyrophare>(name, parent, pos);
		g.red = B.Obj<LensFlare>("Red", g.transform);
		g.white = B.Obj<LensFlare>("White", g.transform);
		g.blue = B.Obj<LensFlare>("Blue", g.transform);
		g.red.color = Color.red;
		g.blue.color = Color.blue;
		return g;
	}

	static void MainCamera()
	{
		var cam = B.Obj<Camera>("Main Camera");
		cam.tag = "MainCamera";
		cam.farClipPlane = 2500f;
		GameObject go = cam.gameObject;
		go.AddComponent<AudioListener>();
		go.AddComponent<CameraMove>();
		go.AddComponent<ControlSettings>();

		var write = go.AddComponent<Write>();
		write.audioTypeWriter = B.Audio(go, 0.06f);
		GameObject instruction = B.Obj("InstructionCanvas");
		write.InstructionCanvas = instruction;
		write.InstructionText = B.UIText("InstructionText", instruction.transform);

		// Culling of the small props (TransparentFX) and of the water surface, by quality.
		var limit = go.AddComponent<LimitRenderDistance>();
		limit.SelfCamera = cam;
		limit.renderDist = new float[] { 250f, 500f };
		limit.lowDist = new float[] { 150f, 300f };
		limit.normDist = new float[] { 250f, 500f };
		limit.highDist = new float[] { 400f, 800f };
		limit.RenderLimitData = new List<LayerRenderLimitData>
		{
			new LayerRenderLimitData { LayerName = "TransparentFX", RenderDistance = 250f },
			new LayerRenderLimitData { LayerName = "Water", RenderDistance = 500f },
		};
	}

	// The touch controls (GUITextures placed by ManageGUI), the map button and the HUD; MyGame hides them until play.
	static void Controls()
	{
		Transform all = B.Obj("AllControls").transform;

		var left = B.GuiTex("LeftPad", all);
		left.gameObject.AddComponent<GuiPadXY>();
		var right = B.GuiTex("RightPad", all);
		right.gameObject.AddComponent<GuiPadXY>();
		var center = B.GuiTex("CenterPad", all);
		center.gameObject.AddComponent<GuiPad>();
		var second = B.GuiTex("SecondButton", all);
		second.gameObject.AddComponent<GuiButton>();

		GameObject mapButton = B.Obj("MapButton", all);
		mapButton.AddComponent<GuiButtonRect>();
		B.Audio(mapButton, 0.3f);
		var map = mapButton.AddComponent<MapGui>();
		map.txtMap = Tex("Map");
		map.txtMapWithLevels = Tex("MapWithLevels");
		map.txtPlayer = Tex("MapPlayer");
		map.txtLevel = Tex("MapLevel");
		map.txtStarOn = Tex("MapStarOn");
		map.txtStarOff = Tex("MapStarOff");
		int maxId = 0;
		foreach (OneMission m in Config.AllMissions) maxId = Mathf.Max(maxId, m.Id);
		map.txtLevels = new Texture[maxId];
		for (int i = 0; i < maxId; i++) map.txtLevels[i] = Tex("MapLevel" + (i + 1));

		// HUD instruments (OnGUI), shown with the controls.
		Transform hud = B.Obj("Hud", all).transform;
		var speed = B.Obj<ToolSpeed>("Speedometer", hud);
		speed.needleTexture = Tex("Needle");
		speed.tacho_texture = Tex("Tacho");
		var altitude = B.Obj<ToolAltitude>("Altimeter", hud);
		altitude.smallneedletexture = Tex("SmallNeedle");
		altitude.altimeter = Tex("Altimeter");
		var horizon = B.Obj<ToolHorizontal>("Horizon", hud);
		horizon.bgImage = Tex("HorizonBg");
		horizon.fgImage = Tex("HorizonFg");
		var board = B.Obj<ToolBoard>("Board", hud);
		board.JaugeWater = Tex("FuelGauge");
		board.JaugeFill = Tex("FuelFill");
		board.SpeedTxt = Tex("SpeedLabel");
		board.DistTxt = Tex("AltitudeLabel");
		B.Obj<ToolBottom>("BottomBoard", hud).board = Tex("Board");
	}

	// The mission dialogs. The boxes hold the scripts and stay active (the scripts find them by name);
	// what shows is their panel under "Canvas", which MyGame hides at start and ManageDialog opens.
	static void Dialogs(ManageMission manage, out PauseGui pause, out WinGui win, out LostGui lost)
	{
		var dialogs = B.Obj<ManageDialog>("Dialogs");
		Transform root = dialogs.transform;
		pause = B.Obj<PauseGui>("PauseBox", root);
		win = B.Obj<WinGui>("WinBox", root);
		lost = B.Obj<LostGui>("LostBox", root);
		var loading = B.Obj<LoadingMissionGui>("LoadingMissionBox", root);
		loading.enabled = false;   // counts only while a loading screen shows

		GameObject canvas = B.Obj("Canvas", root);
		dialogs.Canvas = canvas;
		dialogs.PauseUI = PauseUI(pause, canvas.transform);
		dialogs.WinUI = WinUI(win, manage, canvas.transform);
		dialogs.LostUI = LostUI(lost, manage, canvas.transform);
		dialogs.LoadingMission = LoadingUI(loading, manage, canvas.transform);
	}

	static GameObject PauseUI(PauseGui pause, Transform canvas)
	{
		GameObject ui = B.Panel("PauseUI", canvas);
		Transform p = ui.transform;
		B.UIButton("ResumeButton", p, "Resume", pause.onClick_Resume);
		pause.buttonRespawn = B.UIButton("RespawnButton", p, "Respawn", pause.onClick_Retry).gameObject;
		pause.buttonGarage = B.UIButton("GarageButton", p, "Garage", pause.onClick_Garage).gameObject;
		B.UIButton("HomeButton", p, "Home", pause.onClick_Home);
		pause.buttonRetryMission = B.UIButton("RetryMissionButton", p, "Retry Mission", pause.onClick_RetryMission).gameObject;
		pause.buttonAbortMission = B.UIButton("AbortMissionButton", p, "Abort Mission", pause.onClick_Retry).gameObject;

		pause.textControl = B.UIText("TextControl", p, "Control : Joystick");
		pause.imgCtrlButton = B.UIButton("ControlJoystickButton", p, "Joystick", pause.onClick_ControlEZ).GetComponent<Image>();
		pause.imgCtrlWheel = B.UIButton("ControlModeButton", p, "Mode 2-3", pause.onClick_ControlHARD).GetComponent<Image>();
		Button gyro = B.UIButton("ControlGyroButton", p, "Gyro", pause.onClick_ControlGYRO);
		pause.imgCtrlGyro = gyro.GetComponent<Image>();
		pause.buttonGyro = gyro.gameObject;
		pause.buttonResetGyro = B.UIButton("ResetGyroButton", p, "Reset Gyro", pause.onClick_ResetGyro).gameObject;
		pause.tutorialGyro = B.UIText("TutorialGyro", p, "Gyro control is off in the tutorial").gameObject;
		pause.ctrlEZ1 = B.BlankSprite("CtrlJoystickOn");
		pause.ctrlEZ2 = B.BlankSprite("CtrlJoystickOff");
		pause.ctrlHARD1 = B.BlankSprite("CtrlModeOn");
		pause.ctrlHARD2 = B.BlankSprite("CtrlModeOff");
		pause.ctrlGYRO1 = B.BlankSprite("CtrlGyroOn");
		pause.ctrlGYRO2 = B.BlankSprite("CtrlGyroOff");

		pause.textQuality = B.UIText("TextQuality", p, "Quality : Normal");
		pause.sliderQuality = B.Obj<Slider>("QualitySlider", p);
		pause.sliderQuality.value = 0.5f;
		pause.sliderQuality.onValueChanged.AddListener(pause.onClick_Quality);
		return ui;
	}

	static GameObject WinUI(WinGui win, ManageMission manage, Transform canvas)
	{
		win.audioWin = B.Audio(win.gameObject, 2f);
		win.audioStar = B.Audio(win.gameObject, 1f);
		GameObject ui = B.Panel("WinUI", canvas);
		Transform p = ui.transform;
		B.UIText("WinTitle", p, "MISSION COMPLETED");
		win.Star1 = B.UIImage("Star1", p);
		win.Star2 = B.UIImage("Star2", p);
		win.Star3 = B.UIImage("Star3", p);
		win.StarOn = B.BlankSprite("StarOn");
		win.StarOff = B.BlankSprite("StarOff");
		win.myScore = B.UIText("Score", p);
		win.goalScore1 = B.UIText("Goal1", p);
		win.goalScore2 = B.UIText("Goal2", p);
		win.goalScore3 = B.UIText("Goal3", p);
		B.UIButton("WinContinueButton", p, "Continue", manage.onClickWinEndMission);
		B.UIButton("WinRetryButton", p, "Retry", manage.onClickRetryMission);
		return ui;
	}

	static GameObject LostUI(LostGui lost, ManageMission manage, Transform canvas)
	{
		B.Audio(lost.gameObject, 2f);
		GameObject ui = B.Panel("LostUI", canvas);
		Transform p = ui.transform;
		B.UIText("LostTitle", p, "MISSION FAILED");
		lost.myRetry = B.UIText("Text", B.UIButton("LostRetryButton", p, null, manage.onClickLostEndRetry).transform, "Retry Mission");
		lost.myBTAbortMission = B.UIButton("LostAbortButton", p, "Abort Mission", manage.onClickLostEndAbort).gameObject;
		B.UIButton("LostHomeButton", p, "Home", lost.onClick_Home);
		return ui;
	}

	static GameObject LoadingUI(LoadingMissionGui loading, ManageMission manage, Transform canvas)
	{
		GameObject ui = B.Panel("LoadingMissionUI", canvas);

		loading.UILoadingMission = B.Obj("UILoadingMission", ui.transform);
		Transform p = loading.UILoadingMission.transform;
		loading.NbMission = B.UIText("MissionNumber", p);
		loading.NameMission = B.UIText("MissionName", p);
		loading.Objective = B.UIText("Objective", p);
		loading.Label1 = B.UIText("Intro1", p);
		loading.Label2 = B.UIText("Intro2", p);
		loading.Label3 = B.UIText("Intro3", p);
		loading.Star1 = B.UIImage("Star1", p);
		loading.Star2 = B.UIImage("Star2", p);
		loading.Star3 = B.UIImage("Star3", p);
		loading.StarOn = B.BlankSprite("StarOn");
		loading.StarOff = B.BlankSprite("StarOff");
		loading.goalScore1 = B.UIText("Goal1", p);
		loading.goalScore2 = B.UIText("Goal2", p);
		loading.goalScore3 = B.UIText("Goal3", p);
		loading.BtGo = B.UIButton("GoButton", p, "GO", manage.onClickLaunchMission).gameObject;
		loading.BtGo.SetActive(false);
		loading.BtLoading = B.Obj("LoadingLabel", p);
		loading.Loading = B.UIText("LoadingText", loading.BtLoading.transform, "LOADING");
		B.UIButton("AbortLoadingButton", p, "Back", manage.onClickAbortMission);

		loading.UIRefuel = B.Obj("UIRefuel", ui.transform);
		loading.UIRefuel.SetActive(false);
		Transform r = loading.UIRefuel.transform;
		B.UIText("RefuelTitle", r, "Out of fuel");
		loading.KMtext = B.UIText("DistanceText", r);
		loading.Speedtext = B.UIText("MaxSpeedText", r);
		loading.Startext = B.UIText("BonusStarsText", r);
		loading.foregroundProgress = B.UIImage("RefuelProgress", r);
		loading.foregroundProgress.fillAmount = 0f;
		loading.BtGoFUEL = B.UIButton("RefuelGoButton", r, "GO", manage.onClickLoadingRefuelEnd).gameObject;
		loading.BtGoFUEL.SetActive(false);
		loading.BtLoadingFUEL = B.Obj("RefuelLabel", r);
		loading.LoadingFUEL = B.UIText("RefuelText", loading.BtLoadingFUEL.transform, "REFUEL");
		return ui;
	}

	// One pad per mission: landing on it (engine on the ground inside the trigger) starts the mission.
	static ManageMission Missions()
	{
		var manage = B.Obj<ManageMission>("Missions");
		B.Audio(manage.gameObject, 1f);
		manage.StarOn = Mat("PadStarOn");
		manage.StarOff = Mat("PadStarOff");

		// The Player starts where the scene puts it: ManageMission.Start would otherwise move it to the
		// nearest pad's respawn point and set the step to 5, cutting the intro short.
		manage.DontSpawnMission = true;
		foreach (OneMission m in Config.AllMissions)
		{
			StartMission pad = Pad(m, manage.transform);
			if (m.Id == 1) manage.TutorialMission = pad;
		}
		return manage;
	}

	static StartMission Pad(OneMission m, Transform parent)
	{
		var pad = B.Obj<StartMission>("Pad" + m.Id.ToString("00"), parent, MissionLayout.Pad(m.Id));
		pad.ID = m.Id;
		pad.Desc = m.line1;
		Transform t = pad.transform;
		var zone = B.Box(pad.gameObject, new Vector3(14f, 8f, 14f), true);
		zone.center = new Vector3(0f, 4f, 0f);

		B.Obj<MeshRenderer>("Platform", t).material = Mat("Pad");
		var title = B.Obj<TextMesh>("Title", t, new Vector3(0f, 9f, 0f));
		title.gameObject.AddComponent<BillBoard>();
		pad.Text = title;
		pad.emit1 = B.Obj<ParticleSystem>("Emit", t, new Vector3(0f, 0.5f, 0f));
		pad.Star1 = B.Obj<MeshRenderer>("Star1", t, new Vector3(-2f, 7f, 0f));
		pad.Star2 = B.Obj<MeshRenderer>("Star2", t, new Vector3(0f, 7.5f, 0f));
		pad.Star3 = B.Obj<MeshRenderer>("Star3", t, new Vector3(2f, 7f, 0f));
		pad.SpawnStart = B.Obj("SpawnStart", t, new Vector3(0f, RestHeight, 0f)).transform;
		pad.ReSpawn = B.Obj("ReSpawn", t, new Vector3(0f, RestHeight, -60f)).transform;
		GameObject hangar = B.Obj("Hangar", t, new Vector3(25f, 0f, 10f));
		hangar.AddComponent<MeshRenderer>().material = Mat("Hangar");
		hangar.AddComponent<DistanceObjectMission>();
		return pad;
	}

	// The ten bonus stars (StarsOne, IDs 1-10), each a trigger the Player flies through.
	static void Stars()
	{
		var main = B.Obj<StarsMain>("MainStars");
		B.Audio(main.gameObject, 1f);
		main.balloonExplode = Engine.BuildAsset(() => B.Effect("BalloonExplode", 1f)).transform;
		for (int i = 0; i < StarSpots.Length; i++)
		{
			var star = B.Obj<StarsOne>("BonusStar" + (i + 1).ToString("00"), main.transform, StarSpots[i]);
			star.ID = i + 1;
			B.Box(star.gameObject, new Vector3(6f, 6f, 6f), true);
			star.gameObject.AddComponent<MeshRenderer>().material = Mat("BonusStar");
		}
	}

	// Quality (terrain, camera, object distance), the frame counter, the culled scenery and the map limit.
	static void Quality()
	{
		GameObject fps = B.Obj("Fps");
		fps.AddComponent<ManageQuality>();
		fps.AddComponent<Fps>();

		var scenery = B.Obj<ManageObject>("Scenery");
		Transform s = scenery.transform;
		for (int i = 0; i < 8; i++)
		{
			float a = i * Mathf.PI / 4f;
			var house = Prop("House" + (i + 1), s, new Vector3(Mathf.Cos(a) * 700f, 0f, Mathf.Sin(a) * 700f));
			house.AddComponent<DistanceObject>();
			var tree = Prop("Tree" + (i + 1), s, new Vector3(Mathf.Cos(a) * 300f + 40f, 0f, Mathf.Sin(a) * 300f - 500f));
			tree.AddComponent<DistanceObjectMini>();
			tree.layer = 1;   // TransparentFX: small props culled by LimitRenderDistance
		}

		// A village whose details show only near it.
		var village = B.Obj<ManageObjectDetail>("Village", null, new Vector3(-1000f, 0f, -800f));
		village.DistanceMult = 0.5f;
		village.allActive = new GameObject[]
		{
			Prop("VillageDetail1", village.transform, new Vector3(-1010f, 0f, -790f)),
			Prop("VillageDetail2", village.transform, new Vector3(-990f, 0f, -810f)),
		};

		// Beyond 1250 m from the centre the map borders wake up and push the Player back in.
		var limit = B.Obj<ManageLimit>("MapLimit");
		GameObject borders = B.Obj("MapBorders", limit.transform);
		limit.thisGameobject = borders;
		Border("BorderNorth", borders.transform, new Vector3(0f, 250f, 1450f), new Vector3(3000f, 500f, 100f), 0, -1);
		Border("BorderSouth", borders.transform, new Vector3(0f, 250f, -1450f), new Vector3(3000f, 500f, 100f), 0, 1);
		Border("BorderEast", borders.transform, new Vector3(1450f, 250f, 0f), new Vector3(100f, 500f, 3000f), -1, 0);
		Border("BorderWest", borders.transform, new Vector3(-1450f, 250f, 0f), new Vector3(100f, 500f, 3000f), 1, 0);
	}

	static void Border(string name, Transform parent, Vector3 pos, Vector3 size, int x, int z)
	{
		var push = B.Obj<RepousseLimite>(name, parent, pos);
		B.Box(push.gameObject, size, true);
		push.X = x;
		push.Z = z;
		push.force = 40f;
	}

	// What Ombre drives: the shadow with its rotor disc and dust, and the water spray.
	static void Effects()
	{
		GameObject shadow = B.Obj("OmbreParent");
		B.Obj<MeshRenderer>("OmbreRotate", shadow.transform).material = Mat("Shadow", new Color(0f, 0f, 0f, 0.6f));
		B.Obj<ParticleSystem>("DustHeli", shadow.transform).enableEmission = false;

		var spray = B.Obj<ParticleEmitter>("WatterPlane");
		spray.emit = false;

		// The scrolling rings of a beacon; missions that mark a target carry their own "Beacon", so this one stays off.
		var beacon = B.Obj<Beacon>("Beacon", null, new Vector3(0f, 0f, 0f));
		beacon.Speed = 20f;
		beacon.minY = 0f;
		beacon.maxY = 100f;
		for (int i = 0; i < 4; i++)
		{
			var ring = B.Obj<BeaconRing>("Ring" + (i + 1), beacon.transform, new Vector3(0f, i * 25f, 0f));
			ring.gameObject.AddComponent<MeshRenderer>().material = Mat("BeaconRing");
		}
		beacon.gameObject.SetActive(false);
	}

	// The ad images: one for the win and lost dialogs (ManageMission hides it at start), one for the pause.
	static void Ads(PauseGui pause, WinGui win, LostGui lost)
	{
		GUITexture winLost = B.GuiTex("IASAdvertWinLost");
		win.IASi6 = winLost.gameObject;
		lost.IASi6 = winLost.gameObject;
		GUITexture pauseAd = B.GuiTex("IASAdvertPause");
		pauseAd.gameObject.SetActive(false);
		pause.IASi6 = pauseAd.gameObject;
	}

	static GameObject Prop(string name, Transform parent, Vector3 worldPos)
	{
		GameObject go = B.Obj(name, parent);
		go.transform.position = worldPos;
		go.AddComponent<MeshRenderer>().material = Mat(name);
		return go;
	}

	static Texture2D Tex(string name)
	{
		Texture2D t = B.Blank();
		t.name = name;
		return t;
	}

	static Material Mat(string name) { return Mat(name, Color.white); }
	static Material Mat(string name, Color color) { return new Material { name = name, color = color }; }
}
