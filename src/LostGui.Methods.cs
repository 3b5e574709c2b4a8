public partial class LostGui : UnityEngine.MonoBehaviour {
    /// <summary>
    /// Finds the Write component on the object named "Main Camera". ShowLostDialog writes the
    /// failure message through it, and if that object is absent, Find returns null and this line
    /// throws.
    /// </summary>
    private void Awake() {
        this.myWrite = (Write)UnityEngine.GameObject.Find("Main Camera").GetComponent(typeof(Write));
    }

    private void Start() {
        // The Admob object is optional: when it is absent, admobController stays null and ShowInt
        // does nothing.
        if (UnityEngine.GameObject.Find("Admob")) {
            this.admobController = (AdmobController)UnityEngine.GameObject.Find("Admob").GetComponent(typeof(AdmobController));
        }
    }

    /// <summary>
    /// A true argument opens the lost dialog one second later through Invoke; false hides it at
    /// once together with IASi6 and then runs the interstitial step.
    /// </summary>
    public void showLost(bool yes) {
        if (yes) {
            this.Invoke("ShowLostDialog", 1f);
        }
        else {
            this.GetComponentInParent<ManageDialog>().showLost(false);
            this.IASi6.SetActive(false);
            this.ShowInt();
        }
    }

    private void ShowLostDialog() {
        this.GetComponentInParent<ManageDialog>().showLost(true);
        if (Config.MissionStep != 0) {
            this.myBTAbortMission.SetActive(true); 
            this.myRetry.text = "Retry Mission";
        }
        else {
            this.myBTAbortMission.SetActive(false);
            this.myRetry.text = "Respawn";
        }
        (this.audio).Play();
        this.myWrite.ecrireMission("Mission  Failed", 1);
        this.i6Ads = (UnityEngine.GUITexture)this.IASi6.GetComponent(typeof(UnityEngine.GUITexture));
        // The ad is a square of 250 × WidthRatio pixels and pixelInset counts y from the bottom;
        // with WidthRatio 2 and height 1080 it is 500 wide at x 12, y 568, so its top edge sits 12
        // pixels below the screen top.
        float adSize = 250f * Config.WidthRatio;
        this.i6Ads.pixelInset = new UnityEngine.Rect((6) * Config.WidthRatio, (UnityEngine.Screen.height - adSize) - (Config.WidthRatio * 6), adSize, adSize);
        // Google Analytics
        GoogleAnalytics.Instance.LogEvent("Mission Failed", "Level " + Config.nbMission, string.Empty, 0);
        
        this.IASi6.SetActive(true);
    }

    public void onClick_Home() {
        JalreviaFastTraffic.desibleSpawn = false;
        JalreviaFastTraffic.inMission = false;
        UnityEngine.Application.LoadLevel("menu");
    }

    private void ShowInt() {
        if (this.admobController != null) {
            // Every call advances nbMissionJouer except one on a multiple of PubHz whose
            // interstitial is not loaded yet: that call only requests loading, so the next call
            // lands on the same multiple and tries to show again. Between multiples the ad is
            // preloaded. With PubHz 3, show attempts happen at counts 0, 3 and 6.
            if (Config.nbMissionJouer % Config.PubHz == 0) {
                if (this.admobController.isInterstitielLoaded()) {
                    this.admobController.showInterstitial();
                    Config.nbMissionJouer++;
                }
                else {
                    this.admobController.loadInterstitial();
                }
            }
            else {
                if (!this.admobController.isInterstitielLoaded()) {
                    this.admobController.loadInterstitial();
                }
                Config.nbMissionJouer++;
            }
        }
    }
}
