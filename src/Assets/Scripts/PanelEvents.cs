/*
 * Each frame sets OuterPanel to 302 by 109 when the level index is 0 to 4 or 9. For indices 5 to 8
 * it leaves the size unchanged, so any value set before is kept.
 */
using UnityEngine;

public class PanelEvents : MonoBehaviour {
    public dfPanel OuterPanel;

    // Update is called once per frame
	void Update () {
        if (GameStatus.CurrentLevelIndex == 0) {
            OuterPanel.Width = 302;
            OuterPanel.Height = 109;
        }

        if (GameStatus.CurrentLevelIndex == 1) {
            OuterPanel.Width = 302;
            OuterPanel.Height = 109;
        }

        if (GameStatus.CurrentLevelIndex == 2) {
            OuterPanel.Width = 302;
            OuterPanel.Height = 109;
        }

        if (GameStatus.CurrentLevelIndex == 3) {
            OuterPanel.Width = 302;
            OuterPanel.Height = 109;
        }

        if (GameStatus.CurrentLevelIndex == 4) {
            OuterPanel.Width = 302;
            OuterPanel.Height = 109;
        }

        if (GameStatus.CurrentLevelIndex == 9) {
            OuterPanel.Width = 302;
            OuterPanel.Height = 109;
        }
	}
}
