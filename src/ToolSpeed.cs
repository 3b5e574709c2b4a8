/*
 * Draws a round speed dial one slot left of the horizon, with a two-digit readout and a needle
 * rotated about the dial centre by the player's speed. Start sets the layout once from ManageGUI,
 * and OnGUI reads HelicopterController.SpeedTotal on every call.
 */
using UnityEngine;

public class ToolSpeed : MonoBehaviour {

	private ManageGUI myGui;
	private HelicopterController myAircraft;
	public int Position = 3;

	public Texture2D needleTexture;
	public Texture2D tacho_texture;
	
	Rect rectInit;
	Vector2 vecCenter;
	Rect rectLabel;
	
	int tailleTexte = 11;
	string msg;

	void Awake() {
		myAircraft = GameObject.Find("Player").GetComponent<HelicopterController>();
		myGui = (ManageGUI)GameObject.Find("GuiControl").GetComponent(typeof(ManageGUI));
	}

	// Use this for initialization
	void Start () {
		float size = myGui.size_ToolX;
		// The right edge falls at posXTool - size/2 - pad_8, which leaves one pad of space before
		// the horizon dial's left edge.
		float rectLeft = myGui.posXTool-size*1.5f-myGui.pad_8;
		float rectTop = Screen.height - myGui.posYTool - size;
		float halfSize = 0.5f*size;

		rectInit = new Rect(rectLeft,rectTop,size,size);
		vecCenter = new Vector2(rectInit.x+halfSize,rectInit.y+halfSize);

		// The label font is scaled to the dial; a size of 70 gives 10-pixel text in a label 20
		// pixels wide.
		tailleTexte = Mathf.RoundToInt(size/7);
		float sizedigit = tailleTexte*2;
		rectLabel = new Rect(rectInit.x+size/2-sizedigit/2,rectInit.y+size*0.595f,sizedigit,tailleTexte*1.1f);
	}

	void OnGUI() {

		// draw the meter.
		GUI.skin = Config.guiskin;
		GUI.DrawTexture(rectInit, tacho_texture);

		// draw some text
		float mph = myAircraft.SpeedTotal*Config.SpeedAdjust;
		msg = Mathf.RoundToInt (mph).ToString ();
		// Single-digit readings get a leading zero, so 7 shows as "07".
		if(Mathf.RoundToInt (mph)<=9){
			msg = "0"+msg;
		}
		GUI.Label (rectLabel, msg,"GameLabelSpeed2");

		// save the current GUI matrix
		Matrix4x4 saved = GUI.matrix;

		// The needle uses the raw SpeedTotal, not the adjusted value shown in the label: at 0 it
		// sits at -128 degrees, each unit adds 5 degrees, and at 25.6 it points straight up.
		float angle = -128f + myAircraft.SpeedTotal*5;
		GUIUtility.RotateAroundPivot(angle,vecCenter);

		GUI.DrawTexture(rectInit, needleTexture,ScaleMode.ScaleToFit);
		// The matrix is restored so that later GUI drawing is not rotated.
		GUI.matrix = saved;		
	}
}
