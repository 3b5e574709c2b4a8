/*
 * Holds the game state and settings that every scene shares, as static members. It is the start
 * of the program: the first use of Config builds the mission list through InitMissions and reads
 * back the settings the other scripts save (stars, helicopter and colour, left hand, mute, pad,
 * quality, ad provider, distance and max speed). Load does that and puts every other member back
 * to its default, so it can run again. Screen ratios and sizes are read from Screen on each use,
 * against an 800x480 reference screen.
 */
using UnityEngine;
using System.Collections.Generic;

public static class Config
{
	// Config.Step values. 3 (pause) and 10 (refuel) are used as plain numbers in the code.
	public enum STEP_NAME {
		WIN1 = 0,
		ALL = 1,
		GAME_OVER = 2,
		SCENE_TO_LOAD = 4,
		WAIT_USER_TO_START = 5,
		TIME_END = 6,
		INTRO_PLAYER = 7,
		MISSION_ABORT = 8,
		PLAYER_WIN = 9,
		MISSION_TROPHEE = 11
	}

	// GuiButton / GuiButtonRect status.
	public enum BUTTON {
		VIDE = 0,
		DOWN = 1,
		UP = 5
	}

	// GuiPad / GuiPadXY status.
	public enum PAD_XY {
		VIDE = 0,
		DOWN = 1,
		MOVE = 2,
		UP = 5
	}

	// Config.PadMode values: 0 joystick, 1 mode 2-3, 2 gyro.
	public enum PAD_MODE {
		GYRO_0tap = 2
	}

	public const string BundleID = "com.example.helicopter";
	public const float SpeedAdjust = 3.6f; // m/s to km/h
	public const int INMISSION = 1; // the playing step
	public const int constLowFps1 = 25; // under this, for 4 seconds, the game is LOW_FPS
	public const int constLowFps2 = 15; // at or under this it is also VERY_LOW_FPS

	// Steps
	public static int Step;
	public static int LastStep;
	public static int MissionStep; // 0 free flight, then the steps of a mission
	public static bool showIntro;
	public static bool showGUI;
	public static bool PauseBecauseInterstitial;
	public static bool comeFromOpengl;

	// Missions
	public static List<OneMission> AllMissions;
	public static OneMission currentMISSION;
	public static bool missionTutorial;
	public static int nbMission;
	public static float currentScore;
	public static float currentScore2;
	public static float currentScore3;
	public static int winNbStar;
	public static string winScore;
	public static Vector3 ForcePositionCopter;
	public static Quaternion ForceRotationCopter;

	// Saved settings
	public static int STARS;
	public static int CAR;
	public static Color COLORCAR;
	public static bool leftHand;
	public static bool muteAll;
	public static int PadMode;
	public static int Quality; // -1 fast, 0 normal, 1 high
	public static int PubProvider;
	public static float DistanceKM;
	public static float MaxSpeed;

	// Ads
	public static int PubHz; // an interstitial every PubHz missions (see Menu.cs)
	public static int nbMissionJouer;
	public static int nbMissionMenu;
	public static int nbMissionRefuel;
	public static bool StatOnce;

	// Quality
	public static float ObjectDistance;
	public static bool refreshObjectQuality;
	public static float refreshObjectQualityTime;
	public static bool LOW_FPS;
	public static bool VERY_LOW_FPS;
	public static bool forceLOWFPS;

	// Sound, GUI, debug
	public static float AudioTime;
	public static bool muteMusic;
	public static GUISkin guiskin;
	public static Toast myToast;
	public static bool DEBUG;
	public static bool NOADS;

	public static float WidthRatio {
		get { return Screen.width / 800f; }
	}

	public static float HeightRatio {
		get { return Screen.height / 480f; }
	}

	public static float screenDPI {
		get { return Screen.dpi; }
	}

	// 9 inches and more
	public static bool Tablette {
		get { return screenInches >= 9f; }
	}

	// 6.5 to 9 inches
	public static bool MiniTablette {
		get { return screenInches >= 6.5f && screenInches < 9f; }
	}

	// under 4 inches
	public static bool Mini {
		get { return screenInches > 0f && screenInches < 4f; }
	}

	// Screen diagonal in inches, 0 when the dpi is unknown.
	private static float screenInches {
		get {
			if (Screen.dpi <= 0f) {
				return 0f;
			}
			float w = Screen.width;
			float h = Screen.height;
			return Mathf.Sqrt(w * w + h * h) / Screen.dpi;
		}
	}

	static Config() {
		Load();
	}

	public static void Load() {
		Step = (int)STEP_NAME.WIN1;
		LastStep = 0;
		MissionStep = 0;
		showIntro = true;
		showGUI = true;
		PauseBecauseInterstitial = false;
		comeFromOpengl = false;

		AllMissions = new List<OneMission>();
		InitMissions.setAllMissions();
		currentMISSION = new OneMission(); // before any mission: Type 0 matches no mission script
		missionTutorial = false;
		nbMission = 0;
		currentScore = 0;
		currentScore2 = 0;
		currentScore3 = 0;
		winNbStar = 0;
		winScore = "0";
		ForcePositionCopter = Vector3.zero;
		ForceRotationCopter = Quaternion.identity;

		STARS = PlayerPrefs.GetInt("stars", 0);
		CAR = PlayerPrefs.GetInt("car", 1);
		COLORCAR = new Color(PlayerPrefs.GetFloat("color-r", 1f), PlayerPrefs.GetFloat("color-g", 1f), PlayerPrefs.GetFloat("color-b", 1f));
		leftHand = PlayerPrefs.GetInt("lefthand", 0) == 1;
		muteAll = PlayerPrefs.GetInt("muteall", 0) == 1;
		PadMode = PlayerPrefs.GetInt("pad", 0);
		Quality = PlayerPrefs.GetInt("quality", 0);
		PubProvider = PlayerPrefs.GetInt("pubprovider", 0);
		DistanceKM = PlayerPrefs.GetFloat("distancekm", 0f);
		MaxSpeed = PlayerPrefs.GetFloat("maxspeed", 0f);

		PubHz = 3;
		nbMissionJouer = 0;
		nbMissionMenu = 0;
		nbMissionRefuel = 0;
		StatOnce = false;

		ObjectDistance = 500f; // ManageQuality's normal distance, until it sets its own
		refreshObjectQuality = false;
		refreshObjectQualityTime = 0;
		LOW_FPS = false;
		VERY_LOW_FPS = false;
		forceLOWFPS = false;

		AudioTime = 0;
		muteMusic = false;
		guiskin = new GUISkin();
		myToast = null;
		DEBUG = false;
		NOADS = false;
	}
}
