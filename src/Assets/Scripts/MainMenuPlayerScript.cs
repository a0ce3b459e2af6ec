/*
 * Switches the main menu panels. Start picks the main panel or the level selection panel from
 * GameStatus.CurrentScreen, clicks open level selection or volume, and Escape steps back one
 * screen. Every panel change also updates CurrentScreen, which the other menu scripts read.
 */
using UnityEngine;

public class MainMenuPlayerScript : MonoBehaviour {

    public dfPanel MainMenuPanel;
    public dfPanel VolumePanel;
    public dfPanel MoreGamePanel;
    public dfPanel LevelSelectionPanel;
    public dfPanel MissionBriefPanel;
    public dfPanel ExitPanel;
    public GameObject deer;
        
	// Use this for initialization
	void Start () {
        // Resets timeScale, which a pause during gameplay may have left at zero.
        GameStatus.Resume();
	    if(GameStatus.CurrentScreen == GameScreen.LevelSelection)
        {
            MainMenuPanel.IsVisible = false;
            LevelSelectionPanel.IsVisible = true;
            GameStatus.CurrentScreen = GameScreen.LevelSelection;
        }
        else
        {
            MainMenuPanel.IsVisible = true;
            GameStatus.CurrentScreen = GameScreen.MainMenu;
        }

        // The deer object must carry a DeerScript, or this call throws.
        deer.GetComponent<DeerScript>().IsMainMenu  = true;
	}
	
	// Update is called once per frame
	void Update () {
        // The checks are separate ifs, so a later check sees the screen set by an earlier one.
        // Each target screen's check comes earlier or is empty, so one key press moves back only
        // one step; reordering the checks could chain several steps.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            // From the main menu, Escape opens the exit panel; the Exit check below does nothing,
            // so the exit panel stays open.
            if(GameStatus.CurrentScreen == GameScreen.MainMenu)
            {
                MainMenuPanel.IsVisible = false;
                ExitPanel.IsVisible = true;
                GameStatus.CurrentScreen = GameScreen.Exit;
            }
            if (GameStatus.CurrentScreen == GameScreen.Volume)
            {
                VolumePanel.IsVisible = false;
                MainMenuPanel.IsVisible = true;
                GameStatus.CurrentScreen = GameScreen.MainMenu;
            }
            if (GameStatus.CurrentScreen == GameScreen.MoreGame)
            {
            }
            if (GameStatus.CurrentScreen == GameScreen.LevelSelection)
            {
                LevelSelectionPanel.IsVisible = false;
                MainMenuPanel.IsVisible = true;
                GameStatus.CurrentScreen = GameScreen.MainMenu;
            }
            if (GameStatus.CurrentScreen == GameScreen.MissionBrief)
            {
                MissionBriefPanel.IsVisible = false;
                LevelSelectionPanel.IsVisible = true;
                GameStatus.CurrentScreen = GameScreen.LevelSelection;
            }
            if (GameStatus.CurrentScreen == GameScreen.Loading)
            {
            }
            if (GameStatus.CurrentScreen == GameScreen.Exit)
            {
            }
        }
	}

    public void OnClick(dfControl control, dfMouseEventArgs mouseEvent) {
        if (control.name == "PlayButton") {
            MainMenuPanel.IsVisible = false;
            LevelSelectionPanel.IsVisible = true;
            GameStatus.CurrentScreen = GameScreen.LevelSelection;
        }

        if (control.name == "VolumeButton") {
            MainMenuPanel.IsVisible = false;
            VolumePanel.IsVisible = true;
            GameStatus.CurrentScreen = GameScreen.Volume;
        }
    }
}
