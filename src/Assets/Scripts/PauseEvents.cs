/*
 * On click, freezes time, swaps this panel for the pause panel and sets GamePaused, just as
 * GameStatus.Pause does.
 */
using UnityEngine;

public class PauseEvents : MonoBehaviour {
    public dfPanel thisPanel;
    public dfPanel pausePanel;

    public void OnClick(dfControl control, dfMouseEventArgs mouseEvent) {
        Time.timeScale = 0f;
        pausePanel.IsVisible = true;
        thisPanel.IsVisible = false;

        GameStatus.GamePaused = true;
    }
}
