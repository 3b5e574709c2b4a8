public partial class LostGui : UnityEngine.MonoBehaviour {
    public UnityEngine.UI.Text myRetry;
    public UnityEngine.GameObject myBTAbortMission;
    private Write myWrite;
    public UnityEngine.GameObject IASi6;
    /// <summary>
    /// GUITexture taken from IASi6 and repositioned each time the lost dialog opens.
    /// </summary>
    private UnityEngine.GUITexture i6Ads;
    private AdmobController admobController;
}
