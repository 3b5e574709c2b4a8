// FreeFlight scene jobs, played through the game's own classes as the host builds them.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FreeFlightTests : GameTest
{
	const float Frame = 1f / 60f;

	static Transform Player { get { return GameObject.Find("Player").transform; } }
	static HelicopterController Heli { get { return Find<HelicopterController>("Player"); } }
	static ManageGUI Gui { get { return Find<ManageGUI>("GuiControl"); } }
	static PauseGui Pause { get { return Find<PauseGui>("PauseBox"); } }
	static bool Shown(string name) { return GameObject.Find(name) != null; }
	static bool OnScreen(string text) { return GUI.FrameTexts.Contains(text); }

	// The scene up to the wait for the first input: intro skipped, controls shown a second later.
	static void Begin()
	{
		Load("FreeFlight");
		Engine.PressKey("Escape");
		Engine.Run(1.1f);
	}

	// The next start of the game: the saved settings stay, the statics and the scene are built again.
	static void Restart(string scene = "FreeFlight")
	{
		Time.timeScale = 1f;
		Config.Load();
		Load(scene);
	}

	static void Axes(float forward, float turn, float altitude, float strafe)
	{
		Engine.SetAxis("Vertical", forward);
		Engine.SetAxis("Horizontal", turn);
		Engine.SetAxis("Vertical2", altitude);
		Engine.SetAxis("Horizontal2", strafe);
	}

	// A finger or the mouse down on a zone (Unity screen coordinates), moved by an offset, then held.
	static void Touch(Rect zone, float dx = 0f, float dy = 0f, float hold = 0.5f)
	{
		Engine.PointerDown(zone.center.x, zone.center.y);
		Engine.Frame(Frame);
		Engine.PointerMove(zone.center.x + dx, zone.center.y + dy);
		Engine.Run(hold);
	}

	static void Release() { Engine.PointerUp(); Engine.Run(0.1f); }

	static T Private<T>(object target, string field)
	{
		return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
	}

	// Where the camera stands around the Player, in degrees from straight behind it.
	static float CameraOffset()
	{
		Vector3 d = Player.position - GameObject.Find("Main Camera").transform.position;
		return Mathf.DeltaAngle(Player.eulerAngles.y, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg);
	}

	[Fact]
	public void IntroSkipsOnEscapeControlsFollowASecondLaterAndTheFirstInputStartsPlayWithoutActing()
	{
		Load("FreeFlight");
		Engine.Run(2f);
		Assert.Equal(7, Config.Step);
		Assert.False(Shown("AllControls"));

		Engine.PressKey("Escape");
		Engine.Run(0.9f);
		Assert.Equal(0, Config.Step);
		Assert.False(Shown("AllControls"));
		Engine.Run(0.2f);
		Assert.Equal(5, Config.Step);
		Assert.True(Shown("AllControls"));

		// One fixed step a frame: the frame that starts play drops its input, the next one acts on it.
		Engine.SetAxis("Vertical2", 1f);
		Engine.Frame(0.02f);
		Assert.Equal(1, Config.Step);
		Engine.Frame(0.02f);
		Assert.Equal(0f, Heli.rigidbody.velocity.y);
		Engine.Frame(0.02f);
		Assert.True(Heli.rigidbody.velocity.y > 0f);

		Engine.PressKey("Escape");
		Engine.Frame(Frame);
		Assert.Equal(3, Config.Step);
		Engine.PressKey("Escape");
		Engine.Frame(Frame);
		Assert.Equal(1, Config.Step);
	}

	[Theory]
	[InlineData(6, "menu")]          // time over: back to the menu
	[InlineData(10, "FreeFlight")]   // refuelling: Escape is ignored
	public void EscapeDoesWhatTheStepRoutes(int step, string scene)
	{
		Begin();
		Config.Step = step;
		Engine.PressKey("Escape");
		Engine.Frame(Frame);
		Assert.Equal(scene, Engine.CurrentScene);
		Assert.Equal(step, Config.Step);
		Assert.False(Shown("PauseUI"));
	}

	[Theory]
	[InlineData(1, false, true)]
	[InlineData(1, true, false)]   // the interstitial's own pause
	[InlineData(4, false, false)]  // a scene is loading
	public void GoingToTheBackgroundOpensThePauseMenu(int step, bool interstitial, bool paused)
	{
		Begin();
		Config.Step = step;
		Config.PauseBecauseInterstitial = interstitial;
		Engine.PauseApplication(true);
		Assert.Equal(paused, Shown("PauseUI"));
		Assert.Equal(paused ? 3 : step, Config.Step);
		Assert.True(AudioListener.pause || interstitial);
		Assert.False(Config.PauseBecauseInterstitial);
	}

	[Fact]
	public void KeysFlyThroughTheirCurvesAndTheCameraFollowsAndTurnsWithACentreDrag()
	{
		Begin();
		Find<ControlSettings>("Main Camera").FORWARD_CURVE.keys = new[] { new Keyframe(0f, 0f), new Keyframe(1f, 0.5f) };
		Axes(0f, 0f, 1f, 0f);
		Engine.Run(1.5f);
		Assert.InRange(Player.position.y, 8f, 15f);
		Assert.InRange(Heli.rigidbody.velocity.y, 8f, 9.01f);   // ALTITUDE_MAXSPEED: 0.3 of 30 m/s

		Axes(1f, 0f, 0f, 0f);
		Engine.Run(4f);
		Assert.InRange(Heli.SpeedTotal, 14f, 15.01f);   // the forward curve gives half of FORWARD_MAXSPEED
		Assert.Equal(0f, Player.position.x, 2);
		Assert.True(Player.position.z > -860f);
		Assert.InRange(CameraOffset(), -1f, 1f);

		Axes(0f, 0f, 0f, 1f);
		float yaw = Player.eulerAngles.y;
		Vector3 from = Player.position;
		Engine.Run(1.5f);
		Assert.True(Vector3.Dot(Player.position - from, Player.right) > 8f);
		Assert.Equal(yaw, Player.eulerAngles.y, 0);

		Axes(0f, 1f, 0f, 0f);
		Engine.Run(1f);
		Assert.InRange(Mathf.DeltaAngle(yaw, Player.eulerAngles.y), 45f, 90f);
		Assert.InRange(CameraOffset(), -40f, -1f);   // the camera swings round behind, a little late

		Axes(0f, 0f, 0f, 0f);
		Engine.Run(3f);
		Assert.InRange(CameraOffset(), -1f, 1f);
		Touch(Gui.padCenterPad.touchZone, 150f, 0f);   // 150 px to the right: the view turns 30 degrees round
		Assert.InRange(CameraOffset(), 29f, 31f);
		Release();
		Assert.InRange(CameraOffset(), 20f, 30f);
		Engine.Run(3f);
		Assert.InRange(CameraOffset(), -1f, 1f);
	}

	// Ground contact: the descent stops on the ground, which reads as grounded; the shadow follows the ground or the water.
	[Fact]
	public void DescentStopsOnTheGroundAndTheShadowFollowsWhatLiesBelow()
	{
		Begin();
		Transform shadow = GameObject.Find("OmbreParent").transform;
		Axes(0f, 0f, 1f, 0f);
		Engine.Run(1.5f);
		Assert.False(Heli.IsOnGround);
		Assert.InRange(Heli.GroundDistance - Player.position.y - 1f, -0.25f, 0.01f);   // from a step earlier
		Assert.Equal(0f, shadow.position.y, 0);   // on the ground, placed with the last step's ray

		Axes(0f, 0f, -1f, 0f);
		Engine.Run(3f);
		Assert.True(Heli.IsOnGround);
		Assert.Equal(0.9f, Player.position.y, 2);
		Assert.Equal(0f, Heli.rigidbody.velocity.y, 2);
		Assert.Equal(0f, Heli.GroundDistance);
		Assert.False(GameObject.Find("WatterPlane").GetComponent<ParticleEmitter>().emit);

		Player.position = new Vector3(0f, 5f, -1250f);   // over the lake
		Axes(0f, 0f, 0f, 0f);
		Engine.Run(0.2f);
		Transform spray = GameObject.Find("WatterPlane").transform;
		Assert.True(spray.GetComponent<ParticleEmitter>().emit);
		Assert.Equal(0.2f, spray.position.y, 1);   // on the water surface, under the nose
	}

	// The pad modes: 0 left pad strafes, right pad turns; 1 the other way; 2 tilt turns and flies forward.
	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	[InlineData(2)]
	public void TouchPadsAndTiltDriveTheCopterByPadMode(int mode)
	{
		Engine.Platform = RuntimePlatform.Android;
		PlayerPrefs.SetInt("pad", mode);
		Config.Load();
		Begin();
		GuiPadXY left = Gui.padLeftPad, right = Gui.padRightPad;
		Assert.Equal(mode != 2, Shown("RightPad"));

		Touch(left.touchZone, 0f, left.touchZone.height / 2f, 1.5f);   // up: climb
		Assert.Equal(1, Config.Step);
		Assert.True(Heli.rigidbody.velocity.y > 5f);
		Release();

		float yaw = Player.eulerAngles.y;
		Vector3 from = Player.position;
		Touch(left.touchZone, left.touchZone.width / 2f, 0f, 1f);   // right
		bool turned = Mathf.Abs(Mathf.DeltaAngle(yaw, Player.eulerAngles.y)) > 20f;
		Assert.Equal(mode == 1, turned);
		Assert.Equal(mode != 1, Vector3.Dot(Player.position - from, Player.right) > 3f);
		Release();
		Engine.Run(1f);

		yaw = Player.eulerAngles.y;
		if (mode == 2)
		{
			Engine.SetAcceleration(new Vector3(0.35f, 0.25f, -0.9f));   // tilted right and forward
			Engine.Run(1.5f);
			Assert.True(Mathf.DeltaAngle(yaw, Player.eulerAngles.y) > 20f);
			Assert.True(Vector3.Dot(Heli.rigidbody.velocity, Player.forward) > 5f);

			Engine.SetAcceleration(new Vector3(0f, 0.25f, -0.9f));
			Pause.onClick_ResetGyro();   // this pose is now the rest: no more forward
			Engine.Run(2f);
			Assert.InRange(Find<InputGyro>("Player").roll, -0.01f, 0.01f);
			Assert.True(Heli.SpeedTotal < 3f);
			return;
		}
		Touch(right.touchZone, right.touchZone.width / 2f, right.touchZone.height / 2f, 1.5f);   // up and right
		Assert.True(Vector3.Dot(Heli.rigidbody.velocity, Player.forward) > 5f);
		Assert.Equal(mode == 0, Mathf.DeltaAngle(yaw, Player.eulerAngles.y) > 20f);
	}

	[Fact]
	public void TouchSecondButtonActsOncePerPress()
	{
		Engine.Platform = RuntimePlatform.Android;
		Begin();
		ManageMission manage = Find<ManageMission>("Missions");
		manage.currentMissionStart = Find<StartMission>("Pad05");
		Config.currentMISSION = Config.AllMissions[4];   // fire fighting: the second button empties the bucket
		manage.onClickLaunchMission();
		Engine.Frame(Frame);
		CanadairMain fire = Find<CanadairMain>("Mission");
		fire.StepIntro = false;
		fire.FillwaterCL = 1f;

		Touch(Gui.buttonBreak.touchZone, 0f, 0f, 0.25f);   // held 16 frames: once, not at every frame
		Assert.True(fire.isVidange);
		Release();
		Touch(Gui.buttonBreak.touchZone, 0f, 0f, 0.1f);
		Assert.False(fire.isVidange);
	}

	[Fact]
	public void HudShowsSpeedAltitudeOrGroundedAndTheHorizon()
	{
		Begin();
		Assert.Equal(new[] { "00", "GRD", "0 km/h", "GROUNDED" }, GUI.FrameTexts.ToArray());
		ToolHorizontal horizon = Find<ToolHorizontal>("Horizon");
		float level = horizon.pitch;

		Axes(0f, 0f, 1f, 0f);
		Engine.Run(1.5f);
		Axes(1f, 0f, 0f, 1f);
		Engine.Run(1.5f);
		float kmh = Heli.SpeedTotal * Config.SpeedAdjust, height = Heli.GroundDistance - 1.9f;
		Assert.True(kmh > 50f && height > 10f);
		Assert.Equal(new[] { Mathf.RoundToInt(kmh).ToString(), "0" + Mathf.Round(height), kmh.ToString("F0") + " km/h", height.ToString("F1") + " m" },
			GUI.FrameTexts.ToArray());
		Assert.True(horizon.pitch < level - 5f);   // nose down
		Assert.InRange(horizon.tilt, 340f, 355f);  // banked into the strafe
	}

	[Fact]
	public void FuelRunsOutAndTheRefuelStepFillsTheTank()
	{
		PlayerPrefs.SetFloat("fuel", 0.002f);
		Begin();
		Axes(1f, 0f, 0f, 0f);
		Engine.Run(1.5f);
		Assert.Equal(10, Config.Step);
		Assert.False(Shown("AllControls"));
		Assert.Contains("Need gas !", GUI.FrameTexts);

		Engine.Run(2f);
		Assert.Equal("Total Distance : " + Config.DistanceKM.ToString("F1") + " km", Find<Text>("DistanceText").text);
		Assert.Equal("Max Speed : " + (Config.MaxSpeed * Config.SpeedAdjust).ToString("F0") + " km/h", Find<Text>("MaxSpeedText").text);
		Assert.Equal("Bonus stars found : 0 / 10", Find<Text>("BonusStarsText").text);
		Assert.StartsWith("REFUEL", Find<Text>("RefuelText").text);
		Assert.False(Shown("RefuelGoButton"));
		Engine.Run(3f);
		Assert.True(Shown("RefuelGoButton"));

		Find<ManageMission>("Missions").onClickLoadingRefuelEnd();
		Engine.Run(0.2f);
		Assert.Equal(1, Config.Step);
		Assert.False(Shown("UIRefuel"));
		Assert.True(Heli.SpeedTotal > 3f);
		Assert.True(Find<ToolBoard>("Board").FillFuelCL > 0.99f);
	}

	[Fact]
	public void DistanceAndMaxSpeedAddUpOverFlightsAndShowInTheMenu()
	{
		Begin();
		Axes(1f, 0f, 0f, 0f);
		Engine.Run(3f);
		float km = Config.DistanceKM, max = Config.MaxSpeed;
		Assert.True(km > 0.1f && max > 20f);

		Restart();
		Assert.Equal(km, Config.DistanceKM);
		Engine.PressKey("Escape");
		Engine.Run(2.1f);   // the first second waits for the controls
		Assert.True(Config.DistanceKM > km);
		Assert.Equal(max, Config.MaxSpeed);

		PlayerPrefs.SetString("person", "0");
		Restart("Menu");
		Menu menu = Find<Menu>("MenuScreen");
		Assert.Equal("Total Distance : " + Config.DistanceKM.ToString("F1") + " km", menu.KMtext.text);
		Assert.Equal("Max Speed : " + (max * Config.SpeedAdjust).ToString("F0") + " km/h", menu.Speedtext.text);
	}

	// The map button, by mouse and by touch.
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void MinimapFollowsThePlayerAndTheMapButtonShowsTheWholeMapWithSavedStars(bool android)
	{
		if (android) Engine.Platform = RuntimePlatform.Android;
		PlayerPrefs.SetInt("mission_3", 2);
		Begin();
		MapGui map = Find<MapGui>("MapButton");
		Assert.Equal(Player.position.x / 3000f + 0.35f, Private<Rect>(map, "rectMiniMap").x, 3);
		Player.position += new Vector3(300f, 20f, 0f);
		Engine.Frame(Frame);
		Assert.Equal(Player.position.x / 3000f + 0.35f, Private<Rect>(map, "rectMiniMap").x, 3);

		Rect button = Gui.buttonMap.touchZone;
		Engine.PointerDown(button.center.x, button.center.y);
		Engine.Frame(Frame);
		Release();
		Engine.Run(0.2f);
		Assert.Equal(3, Private<int>(map, "Step"));   // the whole map with the pads
		Assert.Equal(2, Find<ManageMission>("Missions").tabStar[2]);

		Engine.PointerDown(640f, 360f);
		Engine.Frame(Frame);
		Release();
		Engine.Run(0.2f);
		Assert.Equal(0, Private<int>(map, "Step"));
		Assert.Equal(0, Engine.ExceptionCount);
	}

	[Fact]
	public void PauseMenuStopsTimeSetsControlsRespawnsResumesAndLeaves()
	{
		Begin();
		Axes(1f, 0f, 0f, 0f);
		Engine.Run(1f);
		Rect button = Gui.rectPause;
		Engine.PointerDown(button.center.x, Screen.height - button.center.y);
		Engine.Frame(Frame);
		Engine.PointerUp();
		Assert.Equal(3, Config.Step);
		Assert.Equal(0f, Time.timeScale);
		Assert.False(Shown("AllControls"));
		Engine.Run(0.5f);
		Assert.Contains("Pause", GUI.FrameTexts);
		Assert.True(Shown("PauseUI") && Shown("RespawnButton") && Shown("GarageButton"));
		Assert.False(Shown("RetryMissionButton") || Shown("AbortMissionButton"));

		PauseGui pause = Pause;
		pause.onClick_ControlGYRO();
		Assert.Equal(2, PlayerPrefs.GetInt("pad"));
		Assert.False(Gui.guiRightPad.gameObject.activeSelf);
		Assert.True(Shown("ResetGyroButton"));
		pause.onClick_ControlHARD();
		Assert.Equal(1, PlayerPrefs.GetInt("pad"));
		Assert.Equal(1, Config.PadMode);
		Assert.True(Gui.guiRightPad.gameObject.activeSelf);
		Assert.False(Shown("ResetGyroButton"));

		pause.onClick_Resume();
		Engine.Frame(Frame);
		Assert.Equal(1, Config.Step);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Shown("AllControls"));
		Assert.False(Shown("PauseUI"));

		Axes(0f, 0f, 0f, 0f);
		pause.askForPause();
		pause.onClick_Retry();   // respawn at the nearest pad
		Engine.Frame(Frame);
		Assert.True(Vector3.Distance(GameObject.Find("Pad03").transform.Find("ReSpawn").position, Player.position) < 0.01f);
		Assert.Equal(5, Config.Step);
		Assert.False(Shown("PauseUI"));

		pause.askForPause();
		pause.onClick_Garage();
		Engine.Frame(Frame);
		Assert.Equal("Garage", Engine.CurrentScene);
		Assert.Equal(1f, Time.timeScale);

		Load("FreeFlight");
		Engine.Run(1.1f);
		Config.MissionStep = 2;
		Pause.askForPause();
		Assert.True(Shown("RetryMissionButton") && Shown("AbortMissionButton"));
		Assert.False(Shown("RespawnButton") || Shown("GarageButton"));
		Pause.onClick_Home();
		Engine.Frame(Frame);
		Assert.Equal("Menu", Engine.CurrentScene);
	}

	// Quality values, from the pause slider and at the next start.
	[Theory]
	[InlineData(0f, -1, 300f, 1500f, 200f, 150f, 300f)]
	[InlineData(0.5f, 0, 500f, 2500f, 100f, 250f, 500f)]
	[InlineData(1f, 1, 550f, 2500f, 50f, 400f, 800f)]
	public void QualitySliderSetsSavesAndAppliesTheQuality(float slider, int quality, float objects, float farPlane, float pixelError, float props, float water)
	{
		PlayerPrefs.SetInt("quality", quality == 1 ? -1 : 1);
		Config.Load();
		Begin();
		Pause.askForPause();
		Pause.sliderQuality.value = slider;
		Pause.onClick_Quality();
		Assert.Equal(quality, Config.Quality);
		Assert.Equal(quality, PlayerPrefs.GetInt("quality"));
		Assert.Equal(objects, Config.ObjectDistance);
		Assert.Equal(farPlane, Camera.main.farClipPlane);
		Assert.Equal(pixelError, Find<Terrain>("Ground").heightmapPixelError);
		Assert.Equal(new[] { props, water }, Cull());

		Restart();
		Assert.Equal(objects, Config.ObjectDistance);
		Assert.Equal(farPlane, Camera.main.farClipPlane);
		Assert.Equal(new[] { props, water }, Cull());
	}

	// The cull distances of the layers TransparentFX (1) and Water (4).
	static float[] Cull()
	{
		float[] cull = Camera.main.layerCullDistances;
		return new[] { cull[1], cull[4] };
	}

	[Fact]
	public void BonusStarAddsThreeStarsAndStaysTakenAtTheNextStart()
	{
		PlayerPrefs.SetInt("stars", 5);
		Config.Load();
		Begin();
		Axes(1f, 0f, 1f, 0f);   // star 1 floats 15 m up, 120 m ahead
		Engine.Run(1.5f);
		Axes(1f, 0f, 0f, 0f);
		Engine.Run(4f);
		Assert.False(Shown("BonusStar01"));
		Assert.Equal(8, Config.STARS);
		Assert.Equal(8, PlayerPrefs.GetInt("stars"));
		Assert.Equal(1, PlayerPrefs.GetInt("findstars"));
		Assert.Contains("You found 3 Bonus Stars ! (1 / 10)", GUI.FrameTexts);
		Engine.Run(4f);
		Assert.DoesNotContain("You found 3 Bonus Stars ! (1 / 10)", GUI.FrameTexts);

		Restart();
		Engine.Run(1.1f);   // StarsMain would show an available star this near
		Assert.False(Shown("BonusStar01"));
	}

	[Fact]
	public void ObjectsShowByDistanceOnceASecondAndTheFrameRateSetsLowFps()
	{
		Begin();
		int refreshes = 0;
		for (int i = 0; i < 180; i++) { Engine.Frame(Frame); if (Config.refreshObjectQuality) refreshes++; }
		Assert.InRange(refreshes, 2, 3);
		// From the start (0, 0, -900) with objects shown within 500 m: the house and the tree nearby, not the far ones.
		Assert.True(Shown("House7") && Shown("Tree7") && Shown("BonusStar01"));
		Assert.False(Shown("House1") || Shown("Tree1") || Shown("BonusStar10"));
		Assert.False(Shown("VillageDetail1") || Shown("MapBorders"));

		Player.position = new Vector3(-1000f, 20f, -950f);   // by the village
		Engine.Run(1.1f);
		Assert.True(Shown("VillageDetail1"));
		Assert.False(Shown("House7") || Shown("MapBorders"));
		Player.position = new Vector3(-1300f, 20f, -950f);   // past the map limit
		Engine.Run(1.1f);
		Assert.True(Shown("MapBorders"));
		Assert.False(Shown("VillageDetail1"));

		for (int i = 0; i < 50; i++) Engine.Frame(0.1f);   // 10 frames a second
		Assert.True(Config.LOW_FPS && Config.VERY_LOW_FPS);
		Engine.Run(3f);
		Assert.True(Config.LOW_FPS);
		Engine.Run(2f);
		Assert.False(Config.LOW_FPS);
	}
}
