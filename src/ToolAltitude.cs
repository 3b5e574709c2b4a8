/*
 * Draws an altimeter on each GUI pass: a dial texture, a three-digit readout of the player's
 * height above ground, and a needle turned by that height. Start places it from ManageGUI's tool
 * fields, right of the screen centre near the bottom.
 */
using UnityEngine;

public class ToolAltitude : MonoBehaviour {
    public Texture2D smallneedletexture;
    public Texture2D altimeter;
    public int Position = 2;
    private ManageGUI myGui;
    private HelicopterController myAircraft;
    private bool initFont;
    private Rect rectLabel;
    private Rect rectInit;
    private Vector2 vecCenter;
    private string msg;
    private int tailleTexte = 11;

    void Awake() {
        this.myAircraft = GameObject.Find("Player").GetComponent<HelicopterController>();
        this.myGui = (ManageGUI)GameObject.Find("GuiControl").GetComponent(typeof(ManageGUI));
        this.initFont = false;
    }

    void Start() {
        float size = this.myGui.size_ToolX;
        float rectLeft = this.myGui.posXTool + size * 0.5f + this.myGui.pad_8;
        // GUI coordinates grow downward, so this top puts the dial's bottom edge posYTool above
        // the screen bottom; its left edge is half a dial plus pad_8 right of posXTool.
        float rectTop = Screen.height - this.myGui.posYTool - size;
        float halfSize = 0.5f * size;
        this.rectInit = new Rect(rectLeft, rectTop, size, size);
        this.vecCenter = new Vector2(this.rectInit.x + halfSize, this.rectInit.y + halfSize);
        // Font size is a seventh of the dial and the label is 2.8 font sizes wide, centred and
        // 59.5% down; a 96-pixel dial gives font 14 and a 39.2-pixel label.
        this.tailleTexte = Mathf.RoundToInt(size / 7);
        float sizedigit = this.tailleTexte * 2.8f;
        this.rectLabel = new Rect(this.rectInit.x + (size / 2) - (sizedigit / 2), this.rectInit.y + (size * 0.595f), sizedigit,
            this.tailleTexte * 1.1f);
    }

    private void OnGUI() {
        GUI.skin = Config.guiskin;

        if (!this.initFont) {
            this.initFont = true;
            // Set once, on the style object of the shared skin, so other labels drawn with
            // GameLabelSpeed2 get this size too.
            GUI.skin.GetStyle("GameLabelSpeed2").fontSize = this.tailleTexte;
        }

        float altitude;
        if (this.myAircraft.GroundDistance > 0) {
            // Height is ground distance minus 1.9, rounded and floored at 0, then padded to three
            // digits up to 99: 5.3 gives 003 and 120.6 gives 119; zero or negative distance shows
            // GRD.
            altitude = Mathf.Max(0, Mathf.Round(this.myAircraft.GroundDistance - 1.9f));
            this.msg = altitude.ToString();
            if (altitude <= 9) {
                this.msg = "00" + altitude;
            }
            else if (altitude <= 99) {
                this.msg = "0" + altitude;
            }
        }
        else {
            altitude = 0;
            this.msg = "GRD";
        }

        GUI.DrawTexture(this.rectInit, this.altimeter);
        GUI.Label(this.rectLabel, this.msg, "GameLabelSpeed2");
        Matrix4x4 matrix = GUI.matrix;
        // One full needle turn per 100 units, so 25 points at 90°; the saved matrix is restored so
        // the rotation touches only the needle.
        float angle = (altitude * 360) / 100f;
        GUIUtility.RotateAroundPivot(angle, this.vecCenter);
        GUI.DrawTexture(this.rectInit, this.smallneedletexture, ScaleMode.ScaleToFit);
        GUI.matrix = matrix;
    }
}
