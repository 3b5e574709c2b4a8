/*
 * Draws a heads-up panel with speed, height above ground and a fuel gauge, and during free flight
 * accumulates top speed, distance and fuel use, saving them to PlayerPrefs. Awake finds its
 * collaborators by scene object name and loads the saved values. Start stacks three rows under the
 * pause button. Update integrates only while Config.Step is 1 and Config.MissionStep is 0, and
 * OnGUI draws the rows. When fuel reaches zero it is refilled to 1 and the mission manager is
 * asked to load the refuel sequence.
 */
using UnityEngine;

public class ToolBoard : MonoBehaviour {
	
	private ManageGUI myGui;

	Rect rectLabelSpeed;
	Rect rectImgSpeed;
	private HelicopterController myAircraft;
	private bool initFont;
	private int tailleTexte;

	public Texture2D JaugeWater;
	public Texture2D JaugeFill;
	public Texture2D SpeedTxt;
	public Texture2D DistTxt;

	Rect rectTexture;
	Rect rectTextureFill;
	Rect rectLabelKm;
	Rect rectImgDist;

	float fillwaterMax;
	float fillwaterMin;
	public float FillFuelCL;

	string msgAltitude = string.Empty;

	ManageMission manageMission;
	
	void Awake() {
		manageMission = GameObject.Find("Missions").GetComponent<ManageMission>();
		initFont=false;
		myGui = (ManageGUI)GameObject.Find("GuiControl").GetComponent(typeof(ManageGUI));
		myAircraft = (HelicopterController)GameObject.Find("Player").GetComponent(typeof(HelicopterController));
		
		// Fuel is a fraction from 0 to 1 that defaults to 1 when no key exists; a stored value of
		// 0 or below is replaced by a full tank and written back.
		FillFuelCL = PlayerPrefs.GetFloat("fuel",1f);
		
		if (FillFuelCL<=0) {
			FillFuelCL = 1f;
			PlayerPrefs.SetFloat("fuel",1f);
		}
		
		Config.DistanceKM = PlayerPrefs.GetFloat("distancekm",0);
		Config.MaxSpeed = PlayerPrefs.GetFloat("maxspeed",0);
		
	}
	
	void Start () {
		
		// The first row starts 2 scaled pixels above the bottom edge of the pause button rect.
		float sizey = myGui.rectPause.y+myGui.rectPause.height - 2*Config.WidthRatio;
		
		// Each row image keeps a 256 by 50 shape; with WidthRatio 1 a row is 115.2 by 22.5 pixels.
		float sizeX = (256)*Config.WidthRatio*0.45f;
		float sizeY = (50)*Config.WidthRatio*0.45f;
		
		rectImgSpeed = new Rect(0,sizey,sizeX,sizeY);
		tailleTexte = Mathf.RoundToInt(16f*Config.WidthRatio);
		// The text column is six font sizes wide, so with WidthRatio 1 it is 16 * 6 = 96 pixels.
		float sizeXtextColum = tailleTexte*6;
		rectLabelSpeed = new Rect(sizeX*0.296875f,rectImgSpeed.y,sizeXtextColum,sizeY);
		
		rectImgDist = new Rect (0,rectImgSpeed.y + rectImgSpeed.height + 4*Config.WidthRatio,sizeX,sizeY);
		rectLabelKm = new Rect(sizeX*0.296875f,rectImgDist.y,sizeXtextColum,sizeY);
		
		
		
		
		// The fuel fill spans only part of the gauge width, between these two offsets, and starts
		// at zero width until OnGUI sets it.
		fillwaterMax = sizeX*0.95703125f;
		fillwaterMin = sizeX*0.2265625f;
		rectTexture = new Rect(0,rectImgDist.y + rectImgDist.height + 4*Config.WidthRatio,sizeX,sizeY);
		rectTextureFill = new Rect(rectTexture.x+fillwaterMin,rectTexture.y,0,sizeY);
		
	}
	
	void Update() {
		
		if (Config.Step!=1)
			return;
		
		if (Config.MissionStep!=0)
			return;
		
		if (myAircraft.SpeedTotal>Config.MaxSpeed)
			Config.MaxSpeed = myAircraft.SpeedTotal;
		
		// Abs makes backward flight count as well; at a SpeedTotal of 100 for one second, 0.3 is
		// added.
		Config.DistanceKM+=Mathf.Abs(myAircraft.SpeedTotal)*Time.deltaTime*.003f;
		PlayerPrefs.SetFloat("maxspeed",Config.MaxSpeed);
		PlayerPrefs.SetFloat("distancekm",Config.DistanceKM);
		// At a SpeedTotal of 100, fuel drops by 0.023 per second, so a full tank lasts about 43
		// seconds at that speed.
		FillFuelCL-=Mathf.Abs(myAircraft.SpeedTotal)*Time.deltaTime*.00023f;
		
		if (FillFuelCL<=0) {
			FillFuelCL = 1;
			PlayerPrefs.SetFloat("fuel",1f);
			manageMission.LoadingRefuel();
		}
	}
	
	void OnGUI() {
		
		GUI.depth = 2;
		GUI.skin = Config.guiskin;
		
		// The font sizes are written into the shared skin styles only once, on the first OnGUI
		// call after Start has computed tailleTexte.
		if (!initFont) {
			initFont = true;
			GUI.skin.GetStyle("GameLabelSpeed").fontSize = tailleTexte;
			GUI.skin.GetStyle("GameLabelDist").fontSize = Mathf.RoundToInt(tailleTexte*0.8f);
		}
		
		GUI.DrawTexture(rectImgSpeed,SpeedTxt);
		GUI.Label(rectLabelSpeed,(myAircraft.SpeedTotal*Config.SpeedAdjust).ToString("F0")+" km/h","GameLabelSpeed");
		
		GUI.DrawTexture(rectImgDist,DistTxt);
		
		// Heights are reduced by 1.9 and clamped at zero, so 2.5 shows "0.6 m", while 0 or less
		// shows GROUNDED.
		if (myAircraft.GroundDistance>0.0f) {
			msgAltitude = Mathf.Max(0.0f,(myAircraft.GroundDistance-1.9f)).ToString("F1")+" m";
		}
		else {
			msgAltitude = "GROUNDED";
		}
		GUI.Label(rectLabelKm,msgAltitude,"GameLabelDist");
		
		// Speed and height are shown in every step, but the fuel gauge only appears outside
		// missions.
		if (Config.MissionStep!=0)
			return;
		
		// With WidthRatio 1 and half a tank, the width is (110.25 - 26.1) * 0.5, about 42 pixels;
		// the fill is drawn before the gauge frame so the frame covers it.
		rectTextureFill.width = (fillwaterMax-fillwaterMin)*FillFuelCL;
		GUI.DrawTexture(rectTextureFill,JaugeFill);
		GUI.DrawTexture(rectTexture,JaugeWater);
	}
}
