public partial class PauseGui : UnityEngine.MonoBehaviour {
    private UnityEngine.GameObject allControl;
    private Write myWrite;
    private ManageGUI myGui;
    private ManageQuality myQuality;

    public UnityEngine.UI.Text textQuality;
    public UnityEngine.UI.Text textControl;
    public UnityEngine.UI.Image imgCtrlButton;
    public UnityEngine.UI.Image imgCtrlWheel;
    public UnityEngine.UI.Image imgCtrlGyro;
    /// <summary>
    /// Each control mode has a pair: the 1 sprite marks the chosen mode and the 2 sprite the
    /// others, as the onClick_Control handlers assign them.
    /// </summary>
    public UnityEngine.Sprite ctrlEZ1;
    public UnityEngine.Sprite ctrlEZ2;
    public UnityEngine.Sprite ctrlHARD1;
    public UnityEngine.Sprite ctrlHARD2;
    public UnityEngine.Sprite ctrlGYRO1;
    public UnityEngine.Sprite ctrlGYRO2;
    public UnityEngine.UI.Slider sliderQuality;
    private ManageMission myMissions;

    public UnityEngine.GameObject buttonResetGyro;
    public UnityEngine.GameObject tutorialGyro;
    public UnityEngine.GameObject buttonGarage;
    public UnityEngine.GameObject buttonRetryMission;
    public UnityEngine.GameObject buttonAbortMission;
    public UnityEngine.GameObject buttonRespawn;
    public UnityEngine.GameObject buttonGyro;
    
    public UnityEngine.GameObject IASi6;
    private UnityEngine.GUITexture i6Ads;

    /// <summary>
    /// True while InitPauseDiag replays the stored mode, so the handlers leave the right pad's
    /// visibility alone; it starts true, so calls before the first pause skip it too.
    /// </summary>
    private bool InitOnce = true;
    /// <summary>
    /// AllControls' active state, saved on pausing and restored on resume.
    /// </summary>
    private bool lastControlActive = true;
}
