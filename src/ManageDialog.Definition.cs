public partial class ManageDialog : UnityEngine.MonoBehaviour {
    /// <summary>
    /// Shared parent that each show method switches along with one of the four panels below.
    /// </summary>
    public UnityEngine.GameObject Canvas;
    public UnityEngine.GameObject PauseUI;
    public UnityEngine.GameObject WinUI;
    public UnityEngine.GameObject LostUI;
    public UnityEngine.GameObject LoadingMission;
}
