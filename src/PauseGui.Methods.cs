public partial class PauseGui : UnityEngine.MonoBehaviour {
    /// <summary>
    /// Each Find here must locate its named object, otherwise GetComponent is called on null and
    /// throws.
    /// </summary>
    private void Awake() {
        this.allControl = UnityEngine.GameObject.Find("AllControls");
        this.myQuality = (ManageQuality)UnityEngine.GameObject.Find("Fps").GetComponent(typeof(ManageQuality));
        this.myWrite = (Write)UnityEngine.GameObject.Find("Main Camera").GetComponent(typeof(Write));
        this.myGui = (ManageGUI)UnityEngine.GameObject.Find("GuiControl").GetComponent(typeof(ManageGUI));
        this.myMissions = UnityEngine.GameObject.Find("Missions").GetComponent<ManageMission>();
    }

    /// <summary>
    /// Refreshes the dialog from Config: replays the stored PadMode through its click handler, maps
    /// Quality −1, 0 and 1 to slider 0, 0.5 and 1, and picks the mission or free-play button set.
    /// Replaying a handler also rewrites the "pad" preference and, for gyro, resets the roll; a
    /// PadMode outside 0 to 2 leaves the control images as they were.
    /// </summary>
    private void InitPauseDiag() {
        this.InitOnce = true;
        if (Config.PadMode == 0) {
            this.onClick_ControlEZ();
        }
        if (Config.PadMode == 1) {
            this.onClick_ControlHARD();
        }
        if (Config.PadMode == 2) {
            this.onClick_ControlGYRO();
        }
        
        if (Config.Quality == -1) {
            // 0, 0.5 and 1 each fall in a different third of the slider, so onClick_Quality reads
            // these values back as the same Quality.
            this.sliderQuality.value = 0f;
            this.textQuality.text = "Quality : Fast";
        }
        if (Config.Quality == 0) {
            this.sliderQuality.value = 0.5f;
            this.textQuality.text = "Quality : Normal";
        }
        if (Config.Quality == 1) {
            this.sliderQuality.value = 1f;
            this.textQuality.text = "Quality : High";
        }

        // Retry only in mission
        if (Config.MissionStep != 0) {
            this.buttonRespawn.SetActive(false);
            this.buttonAbortMission.SetActive(true);
            this.buttonGarage.SetActive(false);
            this.buttonRetryMission.SetActive(true);

            // Mission Type 33 keeps the gyro button present but not clickable and shows the gyro
            // tutorial; in free play both are reset.
            if (Config.currentMISSION != null && Config.currentMISSION.Type == 33) {
                this.buttonGyro.GetComponent<UnityEngine.UI.Button>().enabled = false;
                this.tutorialGyro.SetActive(true);
            }
            else {
                this.buttonGyro.GetComponent<UnityEngine.UI.Button>().enabled = true;
                this.tutorialGyro.SetActive(false);
            }
        }
        else {
            this.buttonRespawn.SetActive(true);
            this.buttonAbortMission.SetActive(false);
            this.buttonGarage.SetActive(true);
            this.buttonRetryMission.SetActive(false);
            this.buttonGyro.GetComponent<UnityEngine.UI.Button>().enabled = true;
            this.buttonGyro.SetActive(true);
            this.tutorialGyro.SetActive(false);
        }
        this.InitOnce = false;
    }

    /// <summary>
    /// Each control handler highlights its sprite, stores Config.PadMode and saves it under "pad"
    /// at once; the right pad is shown for joystick and mode 2-3 and hidden for gyro, except during
    /// InitPauseDiag.
    /// </summary>
    public void onClick_ControlEZ() {
        this.imgCtrlButton.sprite = this.ctrlEZ1;
        this.imgCtrlWheel.sprite = this.ctrlHARD2;
        this.imgCtrlGyro.sprite = this.ctrlGYRO2;
        this.textControl.text = "Control : Joystick";
        Config.PadMode = 0;
        if (!this.InitOnce) {
            this.myGui.guiRightPad.gameObject.SetActive(true);
        }
        this.buttonResetGyro.SetActive(false);
        UnityEngine.PlayerPrefs.SetInt("pad", Config.PadMode);
        UnityEngine.PlayerPrefs.Save();
    }

    public void onClick_ControlHARD() {
        this.imgCtrlButton.sprite = this.ctrlEZ2;
        this.imgCtrlWheel.sprite = this.ctrlHARD1;
        this.imgCtrlGyro.sprite = this.ctrlGYRO2;
        this.textControl.text = "Control : Mode 2-3";
        Config.PadMode = 1;
        if (!this.InitOnce) {
            this.myGui.guiRightPad.gameObject.SetActive(true);
        }
        this.buttonResetGyro.SetActive(false);
        UnityEngine.PlayerPrefs.SetInt("pad", Config.PadMode);
        UnityEngine.PlayerPrefs.Save();
    }

    public void onClick_ControlGYRO() {
        this.imgCtrlButton.sprite = this.ctrlEZ2;
        this.imgCtrlWheel.sprite = this.ctrlHARD2;
        this.imgCtrlGyro.sprite = this.ctrlGYRO1;
        this.textControl.text = "Control : Gyro";
        Config.PadMode = 2;
        if (!this.InitOnce) {
            this.myGui.guiRightPad.gameObject.SetActive(false);
        }
        this.buttonResetGyro.SetActive(true);
        UnityEngine.PlayerPrefs.SetInt("pad", Config.PadMode);
        UnityEngine.PlayerPrefs.Save();
        // Choosing gyro also resets the player's roll, including every time InitPauseDiag replays
        // gyro mode on pausing.
        this.onClick_ResetGyro();
    }


    public void onClick_Resume() {
        this.askForPause();
    }

    public void onClick_Retry() {
        fixico.fix();
        // With Step at 3, as set when the dialog opened, askForPause takes the resume branch,
        // restoring the time scale and Step before the traffic flags are cleared and the mission
        // is aborted.
        UnityEngine.GameObject.Find("Player").GetComponent<HelicopterController>().setCan();
        this.askForPause();
        JalreviaFastTraffic.desibleSpawn = false;
        JalreviaFastTraffic.inMission = false;
        this.myMissions.onClickAbortMission();
    }

    public void onClick_RetryMission() {
        fixico.fix();
        UnityEngine.GameObject.Find("Player").GetComponent<HelicopterController>().setCan();
        // Same resume first, then the mission restarts through ManageMission without touching the
        // traffic flags.
        this.askForPause();
        this.myMissions.onClickRetryMissionDuringMission();
    }

    public void onClick_Garage() {
        fixico.fix();
        JalreviaFastTraffic.desibleSpawn = false;
        JalreviaFastTraffic.inMission = false;
        // Time.timeScale is global and survives scene loads, so it is put back to 1 from the
        // paused 0 before leaving.
        UnityEngine.Time.timeScale = 1;
        UnityEngine.Application.LoadLevel("Garage");
    }

    public void onClick_ResetGyro() {
        UnityEngine.GameObject.Find("Player").GetComponent<InputGyro>().ResetRoll();
    }

    public void onClick_Home() {
        UnityEngine.Time.timeScale = 1;
        JalreviaFastTraffic.desibleSpawn = false;
        JalreviaFastTraffic.inMission = false;
        UnityEngine.Application.LoadLevel("Menu");
    }

    /// <summary>
    /// The slider is read in thirds: below 1/3 gives Fast (−1, SetQuality 0), above 2/3 High (1,
    /// SetQuality 1), anything else Normal (0, SetQuality 0.5), so exactly 0.33333334 counts as
    /// Normal. Each branch saves "quality" before the camera's render distance is refreshed with
    /// the new Config.Quality.
    /// </summary>
    public void onClick_Quality() {
        float quality = this.sliderQuality.value;
        if (quality < 0.33333334f) {
            Config.Quality = -1;
            this.myQuality.SetQuality(0f);
            UnityEngine.PlayerPrefs.SetInt("quality", Config.Quality);
            UnityEngine.PlayerPrefs.Save();
            this.textQuality.text = "Quality : Fast";
        }
        else if (quality > 0.6666667f) {
            Config.Quality = 1;
            this.myQuality.SetQuality(1f);
            UnityEngine.PlayerPrefs.SetInt("quality", Config.Quality);
            UnityEngine.PlayerPrefs.Save();
            this.textQuality.text = "Quality : High";
        }
        else {
            Config.Quality = 0;
            this.myQuality.SetQuality(0.5f);
            UnityEngine.PlayerPrefs.SetInt("quality", Config.Quality);
            UnityEngine.PlayerPrefs.Save();
            this.textQuality.text = "Quality : Normal";
        }
        ((LimitRenderDistance)UnityEngine.GameObject.Find("Main Camera").GetComponent(typeof(LimitRenderDistance))).ChangeValue();
    }

    /// <summary>
    /// Toggles pause by Config.Step: Steps 2 and 6 only pause audio, Steps 8, 9 and 10 are ignored,
    /// Step 3 resumes, and every other Step enters pause after saving itself in LastStep.
    /// </summary>
    public void askForPause() {
        if (Config.Step == 2 || Config.Step == 6) {
            UnityEngine.AudioListener.pause = true;
        }
        else if (Config.Step == 8 || Config.Step == 9 || Config.Step == 10) {
            return;
        }
        else if (Config.Step != 3) {
            Config.LastStep = Config.Step;
            Config.Step = 3;
            // AllControls' state is kept before hiding so resume can restore it; resume ORs it
            // with the current state, so controls enabled during the pause stay on.
            this.lastControlActive = this.allControl.activeSelf;
            this.allControl.SetActive(false);
            Config.showGUI = false;
            this.myWrite.ecrirePause();
            // A time scale of 0 freezes scaled-time gameplay while the dialog is open.
            UnityEngine.Time.timeScale = 0f;
            UnityEngine.AudioListener.pause = true;

            // The dialog is refreshed before it is shown, so its buttons and texts already match
            // Config when it appears.
            this.InitPauseDiag();
            this.GetComponentInParent<ManageDialog>().showPause(true);
            
            this.i6Ads = (UnityEngine.GUITexture)this.IASi6.GetComponent(typeof(UnityEngine.GUITexture));
            // Pause ad: a 200 × WidthRatio square, 6 scaled pixels from the left and centred
            // vertically; with WidthRatio 1.5 and height 1080 it is 300 wide at y 390.
            float adSize = 200f * Config.WidthRatio;
            this.i6Ads.pixelInset = new UnityEngine.Rect((6) * Config.WidthRatio, ((UnityEngine.Screen.height * 0.5f) - (adSize * 0.5f)), adSize, adSize);
            this.IASi6.SetActive(true);
        }
        else {
            this.allControl.SetActive(this.lastControlActive || this.allControl.activeSelf);
            Config.showGUI = true;
            UnityEngine.Time.timeScale = 1;
            // Audio stays paused on resume when muteAll is set.
            if (!Config.muteAll) {
                UnityEngine.AudioListener.pause = false;
            }
            Config.Step = Config.LastStep;
            // Not in pause mode: if Step is 7, make sure the Step is corrected
            if (Config.Step == 7) {
                Config.Step = 0;
                
            }
            this.myWrite.clearPause();
            this.GetComponentInParent<ManageDialog>().showPause(false);
            this.IASi6.SetActive(false);
            IAS_Manager.RefreshBanners(0, 1, false, null);
        }
    }
}
