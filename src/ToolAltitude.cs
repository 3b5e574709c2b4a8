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
        float num = this.myGui.size_ToolX;
        float num2 = this.myGui.posXTool + num * 0.5f + this.myGui.pad_8;
        float num3 = Screen.height - this.myGui.posYTool - num;
        float num4 = 0.5f * num;
        this.rectInit = new Rect(num2, num3, num, num);
        this.vecCenter = new Vector2(this.rectInit.x + num4, this.rectInit.y + num4);
        this.tailleTexte = Mathf.RoundToInt(num / 7);
        float num5 = this.tailleTexte * 2.8f;
        this.rectLabel = new Rect(this.rectInit.x + (num / 2) - (num5 / 2), this.rectInit.y + (num * 0.595f), num5,
            this.tailleTexte * 1.1f);
    }

    private void OnGUI() {
        GUI.skin = Config.guiskin;

        if (!this.initFont) {
            this.initFont = true;
            GUI.skin.GetStyle("GameLabelSpeed2").fontSize = this.tailleTexte;
        }

        float num;
        if (this.myAircraft.GroundDistance > 0) {
            num = Mathf.Max(0, Mathf.Round(this.myAircraft.GroundDistance - 1.9f));
            this.msg = num.ToString();
            if (num <= 9) {
                this.msg = "00" + num;
            }
            else if (num <= 99) {
                this.msg = "0" + num;
            }
        }
        else {
            num = 0;
            this.msg = "GRD";
        }

        GUI.DrawTexture(this.rectInit, this.altimeter);
        GUI.Label(this.rectLabel, this.msg, "GameLabelSpeed2");
        Matrix4x4 matrix = GUI.matrix;
        float num3 = (num * 360) / 100f;
        GUIUtility.RotateAroundPivot(num3, this.vecCenter);
        GUI.DrawTexture(this.rectInit, this.smallneedletexture, ScaleMode.ScaleToFit);
        GUI.matrix = matrix;
    }
}
