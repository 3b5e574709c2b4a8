public partial class ManageGUI : UnityEngine.MonoBehaviour {
    /// <summary>
    /// Builds the on-screen control layout once: it loads the on/off textures for the second
    /// button, turns design pixel sizes into screen pixels, then places the pads, second button,
    /// map, centre pad and the pause and camera rectangles. ToolAltitude reads posXTool, posYTool,
    /// size_ToolX and pad_8 in its Start, which Unity runs after the Awake calls of objects active
    /// at scene load, so these values are ready there.
    /// </summary>
    private void Awake() {
        // Fixed at zero here, it is added to the y of the two pads and the second button as a
        // shared lift from the bottom edge.
        float bottomOffset = 0f;
        this.LadderOff = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/ladder0");
        this.LadderOn = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/ladder1");
        this.BucketOff = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/bucket0");
        this.BucketOn = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/bucket1");
        this.DockerOff = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/docker0");
        this.DockerOn = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/docker1");
        this.RocketOff = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/rocket0");
        this.RocketOn = (UnityEngine.Texture2D)UnityEngine.Resources.Load("img/rocket1");
        
        // Base sizes are design values times WidthRatio, except size_FireY, padY_8, pad_16 and
        // pad_20, which use HeightRatio.
        float scaleX = Config.WidthRatio;
        float scaleY = Config.HeightRatio;
        this.size_Pad = 203 * scaleX;
        this.size_OneBTX = 80 * scaleX;
        this.size_CameraX = 60 * scaleX;
        this.size_FireX = 150 * scaleX;
        this.size_FireY = 70 * scaleY;
        this.pad_8 = 8 * scaleX;
        this.padY_8 = 8 * scaleY;
        this.pad_16 = 16 * scaleY;
        this.pad_20 = 20 * scaleY;
        this.pad_32 = 32 * scaleX;
        this.pad_40 = 40 * scaleX;
        // Tablets switch to a DPI-based scale, 1.6 × screenDPI / 164, and each size becomes the
        // smaller of its ratio value and its DPI value, so controls can only shrink here. With
        // screenDPI 264 the scale is about 2.58 and size_Pad becomes min(203 × WidthRatio, about
        // 361); padY_8 keeps its ratio value.
        if (Config.Tablette) {
            scaleX = (1.6f * Config.screenDPI) / 164;
            scaleY = (1.6f * Config.screenDPI) / 164;
            this.size_Pad = UnityEngine.Mathf.Min(this.size_Pad, 140 * scaleX);
            this.size_OneBTX = UnityEngine.Mathf.Min(this.size_OneBTX, 71 * scaleX);
            this.size_CameraX = UnityEngine.Mathf.Min(this.size_CameraX, 50 * scaleX);
            this.size_FireX = UnityEngine.Mathf.Min(this.size_FireX, 130 * scaleX);
            this.size_FireY = UnityEngine.Mathf.Min(this.size_FireY, 61 * scaleY);
            this.pad_8 = UnityEngine.Mathf.Min(this.pad_8, 8 * scaleX);
            this.pad_16 = UnityEngine.Mathf.Min(this.pad_16, 16 * scaleY);
            this.pad_20 = UnityEngine.Mathf.Min(this.pad_20, 20 * scaleY);
            this.pad_32 = UnityEngine.Mathf.Min(this.pad_32, 32 * scaleX);
            this.pad_40 = UnityEngine.Mathf.Min(this.pad_40, 40 * scaleX);
        }
        // Same capping with divisor 306 and larger design values; it runs after the tablet block,
        // so if both flags are set the minimums compound and this scale is the one left in scaleX
        // and scaleY.
        if (Config.MiniTablette) {
            scaleX = (1.6f * Config.screenDPI) / 306;
            scaleY = (1.6f * Config.screenDPI) / 306;
            this.size_Pad = UnityEngine.Mathf.Min(this.size_Pad, 190 * scaleX);
            this.size_OneBTX = UnityEngine.Mathf.Min(this.size_OneBTX, 80 * scaleX);
            this.size_CameraX = UnityEngine.Mathf.Min(this.size_CameraX, 60 * scaleX);
            this.size_FireX = UnityEngine.Mathf.Min(this.size_FireX, 150 * scaleX);
            this.size_FireY = UnityEngine.Mathf.Min(this.size_FireY, 70 * scaleY);
            this.pad_8 = UnityEngine.Mathf.Min(this.pad_8, 8 * scaleX);
            this.padY_8 = UnityEngine.Mathf.Min(this.padY_8, 8 * scaleY);
            this.pad_16 = UnityEngine.Mathf.Min(this.pad_16, 16 * scaleY);
            this.pad_20 = UnityEngine.Mathf.Min(this.pad_20, 20 * scaleY);
            this.pad_32 = UnityEngine.Mathf.Min(this.pad_32, 32 * scaleX);
            this.pad_40 = UnityEngine.Mathf.Min(this.pad_40, 40 * scaleX);
        }

        // Mini replaces the capped sizes outright with its own design values times scaleX and
        // scaleY, which still hold the ratios or, after a tablet block, its DPI scale; padY_8 is
        // not reassigned.
        if (Config.Mini) {
            scaleX = 1 * scaleX;
            scaleY = 1 * scaleY;
            this.size_Pad = 210 * scaleX;
            this.size_OneBTX = 80 * scaleX;
            this.size_CameraX = 60 * scaleX;
            this.size_FireX = 165 * scaleX;
            this.size_FireY = 77 * scaleY;
            this.pad_8 = 8 * scaleX;
            this.pad_16 = 15 * scaleY;
            this.pad_20 = 18 * scaleY;
            this.pad_32 = 20 * scaleX;
            this.pad_40 = 38 * scaleX;
        }

        // Each Find followed by GetComponent below must succeed: a missing named object makes
        // GetComponent run on null and throw, stopping the rest of the layout.
        this.AllControls = UnityEngine.GameObject.Find("AllControls");
        
        this.guiLeftPad = (UnityEngine.GUITexture)UnityEngine.GameObject.Find("LeftPad").GetComponent(typeof(UnityEngine.GUITexture));
        this.padLeftPad = (GuiPadXY)UnityEngine.GameObject.Find("LeftPad").GetComponent(typeof(GuiPadXY));
        this.guiRightPad = (UnityEngine.GUITexture)UnityEngine.GameObject.Find("RightPad").GetComponent(typeof(UnityEngine.GUITexture));
        this.padRightPad = (GuiPadXY)UnityEngine.GameObject.Find("RightPad").GetComponent(typeof(GuiPadXY));
        this.buttonBreak = (GuiButton)UnityEngine.GameObject.Find("SecondButton").GetComponent(typeof(GuiButton));
        this.guiBreak = (UnityEngine.GUITexture)UnityEngine.GameObject.Find("SecondButton").GetComponent(typeof(UnityEngine.GUITexture));
        this.guiCenterPad = (UnityEngine.GUITexture)UnityEngine.GameObject.Find("CenterPad").GetComponent(typeof(UnityEngine.GUITexture));
        this.padCenterPad = (GuiPad)UnityEngine.GameObject.Find("CenterPad").GetComponent(typeof(GuiPad));
        this.buttonMap = (GuiButtonRect)UnityEngine.GameObject.Find("MapButton").GetComponent(typeof(GuiButtonRect));
        this.myMap = (MapGui)UnityEngine.GameObject.Find("MapButton").GetComponent(typeof(MapGui));
        this.pauseMenu = (PauseGui)UnityEngine.GameObject.Find("PauseBox").GetComponent(typeof(PauseGui));
        // Mid grey with alpha 100/255, about 0.39, applied to the right pad and the second button.
        UnityEngine.Color color = new UnityEngine.Color(0.5f, 0.5f, 0.5f, (100 / 255f));
        this.guiRightPad.color = color;
        this.guiBreak.color = color;
        // The left pad is a tall rectangle: height 1.27 × size_Pad and width 0.62 of that; with
        // size_Pad 406 it is about 516 high and 320 wide.
        this.size_AccY = this.size_Pad * 1.27f;
        this.size_AccX = this.size_AccY * 0.62f;
        float posX = this.pad_32;
        // leftHand mirrors the layout: the left pad moves to the right edge, the right pad to the
        // left edge, and the second button sits beside the moved left pad.
        if (Config.leftHand) {
            posX = (UnityEngine.Screen.width - this.pad_32) - this.size_AccX;
        }
        // pixelInset is in screen pixels from the bottom-left corner, so a small y keeps the pads
        // near the bottom edge.
        this.guiLeftPad.pixelInset = new UnityEngine.Rect(posX, this.pad_16 + bottomOffset, this.size_AccX, this.size_AccY);
        this.padLeftPad.StartMe(this.size_Pad);
        posX = UnityEngine.Screen.width - this.size_Pad - this.pad_32;
        if (Config.leftHand) {
            posX = this.pad_32;
        }
        this.guiRightPad.pixelInset = new UnityEngine.Rect(posX, this.pad_32 + bottomOffset, this.size_Pad, this.size_Pad);
        this.padRightPad.StartMe(this.size_Pad);
        posX = (this.pad_32 + this.size_AccX) + this.pad_32;
        if (Config.leftHand) {
            // Mirrored, the button's right edge sits pad_32 left of the moved left pad, whose own
            // left edge is at Screen.width − pad_32 − size_AccX.
            posX = UnityEngine.Screen.width - this.size_AccX - this.pad_32 - this.pad_32 - (this.size_OneBTX * 1.2f);
        }
        this.guiBreak.pixelInset = new UnityEngine.Rect(posX, this.pad_32 + bottomOffset, this.size_OneBTX * 1.2f, this.size_OneBTX * 1.2f);
        this.buttonBreak.StartMe();
        // The map square is 0.72 × size_Pad, with its far corner at (Screen.width, Screen.height).
        float mapSize = this.size_Pad * 0.72f;
        this.buttonMap.myRect = new UnityEngine.Rect(UnityEngine.Screen.width - mapSize, UnityEngine.Screen.height - mapSize, mapSize, mapSize);
        this.buttonMap.StartMe();
        this.myMap.StartMe();
        // The centre pad starts 1.2 × (size_Pad + pad_32) in from each side and covers half the
        // screen height from 35% up; with width 1920, size_Pad 406 and pad_32 64 it spans x 564 to
        // 1356.
        this.guiCenterPad.pixelInset = new UnityEngine.Rect((this.size_Pad + this.pad_32) * 1.2f, UnityEngine.Screen.height * 0.35f, UnityEngine.Screen.width - ((this.size_Pad + this.pad_32) * 1.2f) * 2f, UnityEngine.Screen.height / 2f);
        this.padCenterPad.StartMe();
        // rectPause is drawn in OnGUI, whose origin is the top-left, so the pause button sits in
        // that corner; rectCam is placed right of it with a gap of 0.2 × size_CameraX.
        this.rectPause = new UnityEngine.Rect(0f, 0f, this.size_CameraX, this.size_CameraX);
        this.rectCam = new UnityEngine.Rect(this.size_CameraX * 1.2f, 0, this.size_CameraX, this.size_CameraX);
        // Tool anchor read by ToolAltitude: the horizontal screen centre, a tool size of 1.2 ×
        // size_OneBTX and a bottom margin of 5 × HeightRatio.
        this.posXTool = UnityEngine.Screen.width / 2f;
        this.size_ToolX = this.size_OneBTX * 1.2f;
        this.posYTool = 5f * Config.HeightRatio;
    }

    /// <summary>
    /// Picks the second button's texture by mission Type: 34 ladder, 35 bucket, 37, 39 and 41
    /// docker, 30 and 40 rocket; onoff chooses On or Off, and any other Type leaves the texture as
    /// it is. Config.currentMISSION is dereferenced, so it must be set.
    /// </summary>
    public void RefreshSecondBTTexture(bool onoff) {
        if (onoff) { 
            if (Config.currentMISSION.Type == 34) {
                this.guiBreak.texture = this.LadderOn;
            }
            else if (Config.currentMISSION.Type == 35) {
                this.guiBreak.texture = this.BucketOn;
            }
            else if (Config.currentMISSION.Type == 37) {
                this.guiBreak.texture = this.DockerOn;
            }
            else if (Config.currentMISSION.Type == 39) {
                this.guiBreak.texture = this.DockerOn;
            }
            else if (Config.currentMISSION.Type == 30) {
                this.guiBreak.texture = this.RocketOn;
            }
            else if (Config.currentMISSION.Type == 40) {
                this.guiBreak.texture = this.RocketOn;
            }
            else if (Config.currentMISSION.Type == 41) {
                this.guiBreak.texture = this.DockerOn;
            }
        }
        else if (Config.currentMISSION.Type == 34) {
            this.guiBreak.texture = this.LadderOff;
        }
        else if (Config.currentMISSION.Type == 35) {
            this.guiBreak.texture = this.BucketOff;
        }
        else if (Config.currentMISSION.Type == 37) {
            this.guiBreak.texture = this.DockerOff;
        }
        else if (Config.currentMISSION.Type == 39) {
            this.guiBreak.texture = this.DockerOff;
        }
        else if (Config.currentMISSION.Type == 30) {
            this.guiBreak.texture = this.RocketOff;
        }
        else if (Config.currentMISSION.Type == 40) {
            this.guiBreak.texture = this.RocketOff;
        }
        else if (Config.currentMISSION.Type == 41) {
            this.guiBreak.texture = this.DockerOff;
        }
    }

    public void RefreshBreakTexture(bool onoff) {
    }

    private void OnGUI() {
        UnityEngine.GUI.skin = Config.guiskin;
        if (!this.initGui) {
            this.initGui = true;
        }
        // The pause button is drawn only while Step is 0, 1, 3 or 5; in Step 3 the same button
        // resumes, because askForPause toggles.
        if (((Config.Step != 1 && Config.Step != 5) && Config.Step != 0) && Config.Step != 3) { return; }

        if (UnityEngine.GUI.Button(this.rectPause, string.Empty, (UnityEngine.GUIStyle)"PauseBT")) {
            this.pauseMenu.askForPause();
        }
    }
}
