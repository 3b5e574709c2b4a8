/*
 * Draws a board texture behind the bottom instrument row, three tool sizes plus nine pads wide,
 * centred on ManageGUI.posXTool and resting on the bottom screen edge.
 */
using UnityEngine;

public class ToolBottom : MonoBehaviour {
	private ManageGUI myGui;
	public Texture2D board;
	private Rect rectInit;

	void Awake() {
		myGui = (ManageGUI)GameObject.Find("GuiControl").GetComponent(typeof(ManageGUI));
	}

	void Start () {
		float sizeX = (myGui.size_ToolX * 3) + (myGui.pad_8 *9);
		float sizeY = (myGui.size_ToolX) + (myGui.padY_8*1.5f);
		float rectLeft = myGui.posXTool - sizeX/2;
		float rectTop = Screen.height - sizeY;

		rectInit = new Rect(rectLeft, rectTop, sizeX, sizeY);
	}

	void OnGUI() {
		GUI.depth = 2;

		GUI.skin = Config.guiskin;

		GUI.DrawTexture(rectInit, board);
	}
}
