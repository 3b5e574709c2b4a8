public partial class ManageDialog : UnityEngine.MonoBehaviour {
    /// <summary>
    /// Each show method leaves at most its own panel visible: the other panels are switched off
    /// whatever the argument, and Canvas follows the argument, so any false call hides the whole
    /// dialog layer.
    /// </summary>
    public void showPause(bool yes) {
        if (yes) {
            this.Canvas.SetActive(true);
            this.PauseUI.SetActive(true);
            
            GoogleAnalytics.Instance.LogScreen("Pause");
        }
        else {
            this.Canvas.SetActive(false);
            this.PauseUI.SetActive(false);
        }
        this.WinUI.SetActive(false);
        this.LostUI.SetActive(false);
        this.LoadingMission.SetActive(false);
    }

    /// <summary>
    /// Used while a mission loads; it also closes the pause, win and lost panels so no earlier
    /// dialog remains behind the loading screen.
    /// </summary>
    public void showLoadingMission(bool yes) {
        if (yes) {
            this.Canvas.SetActive(true);
            this.LoadingMission.SetActive(true);
        }
        else {
            this.Canvas.SetActive(false);
            this.LoadingMission.SetActive(false);
        }
        this.WinUI.SetActive(false);
        this.LostUI.SetActive(false);
        this.PauseUI.SetActive(false);
    }

    public void showWin(bool yes) {
        if (yes) {
            this.Canvas.SetActive(true);
            this.WinUI.SetActive(true);
        }
        else {
            this.Canvas.SetActive(false);
            this.LoadingMission.SetActive(false);
        }
        this.LoadingMission.SetActive(false);
        this.LostUI.SetActive(false);
        this.PauseUI.SetActive(false);
    }

    /// <summary>
    /// Called by LostGui, whose ShowLostDialog passes true after its one-second delay and whose
    /// showLost(false) closes it.
    /// </summary>
    public void showLost(bool yes) {
        if (yes) {
            this.Canvas.SetActive(true);
            this.LostUI.SetActive(true);
        }
        else {
            this.Canvas.SetActive(false);
            this.LoadingMission.SetActive(false);
        }
        this.LoadingMission.SetActive(false);
        this.WinUI.SetActive(false);
        this.PauseUI.SetActive(false);
    }
}
