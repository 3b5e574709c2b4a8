/*
 * Draws an artificial horizon in which the player's pitch slides a tall foreground strip up or
 * down and its roll rotates that strip. The strip is clipped to an inner group, and a frame
 * texture is drawn over it. Start sizes everything from ManageGUI.size_ToolX, and OnGUI reads the
 * Player transform on every call.
 */
using UnityEngine;

public class ToolHorizontal : MonoBehaviour {

	public Texture2D bgImage;
	public Texture2D fgImage;
	public float pitch = 0f;   // current aircraft pitch
	public float tilt = 0f;    // current aircraft tilt

	private ManageGUI myGui;
	private Transform myAircraft;

	public int Position = 0;

	Rect rectInit;
	Rect rectIn;
	Rect rectImg;

	Vector2 vecCenter;
	float nb210;
	float nb84;
	float nb512;

	void Awake() {
		myAircraft = GameObject.Find("Player").transform;
		myGui = (ManageGUI)GameObject.Find("GuiControl").GetComponent(typeof(ManageGUI));
	}

	void Start () {
		float size = myGui.size_ToolX;

		float rectLeft = myGui.posXTool-size/2;
		float rectTop = Screen.height - myGui.posYTool - size;

		nb210 = 1.640625f*size;
		nb512 = 4*size;

		float localeX = size*0.171875f;
		nb84 = (size*0.65625f);
		float vecPostion = size*(0.328125f);

		rectInit = new Rect(rectLeft,rectTop,size,size);
		rectIn = new Rect(localeX,localeX,nb84,nb84);
		rectImg = new Rect(0,0,size,size);
		// The pivot is the centre of the inner square, because 0.328125 is half of 0.65625, and it
		// is measured inside rectIn, not in screen space.
		vecCenter = new Vector2(vecPostion,vecPostion);

	}

	void OnGUI() {

		// eulerAngles.x is reported from 0 to 360, so adding 360 to angles of 180 or more keeps
		// the offset continuous: x = 350 gives -nb210 + 8, the same as x = -10.
		if (myAircraft.eulerAngles.x<180) {
			pitch = (-nb210 - (myAircraft.eulerAngles.x + 2) );
		}
		else {
			pitch = (-nb210 - (myAircraft.eulerAngles.x + 2)+360);
		}

		tilt = myAircraft.eulerAngles.z;

		GUI.BeginGroup(rectInit);
		GUI.BeginGroup(rectIn);
		
		Matrix4x4 startMatrix = GUI.matrix;
		GUIUtility.RotateAroundPivot(tilt, vecCenter);
		// The strip is four tool sizes tall, and rectIn clips it to the visible square.
		Rect rectImg2 = new Rect(0,pitch,nb84,nb512);
		GUI.DrawTexture (rectImg2, fgImage,ScaleMode.ScaleToFit);
		// The matrix is restored before the frame is drawn, so only the strip rotates.
		GUI.matrix = startMatrix;
		GUI.EndGroup();

		GUI.DrawTexture(rectImg,bgImage);

		GUI.EndGroup();
		
	}
}
