/*
 * Runs the level selection panel. On the first visible frame after Start it swaps the sprites of
 * the unlocked level buttons and enables them. When a level button is clicked it shows an
 * interstitial ad, writes that level's index, rule and random targets into GameStatus, and opens
 * the mission brief. The HuntButton then moves from the brief to the loading panel. Buttons are
 * matched by control name, so they must be named Button1 to Button10 or HuntButton.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelSelectionButtonEvents : MonoBehaviour {
    private AdsController _ads;
    public dfPanel LevelSelectionPanel;
    public dfPanel MissionBriefPanel;
    public dfPanel LoadingPanel;
    public dfButton Button1;
    public dfButton Button2;
    public dfButton Button3;
    public dfButton Button4;
    public dfButton Button5;
    public dfButton Button6;
    public dfButton Button7;
    public dfButton Button8;
    public dfButton Button9;
    public dfButton Button10;
    /// <summary>
    /// Index i holds the button for level index i, from Button1 at 0 through Button10 at 9.
    /// </summary>
    private List<dfButton> ButtonList = new List<dfButton>();

	// Use this for initialization
	public void Start () {
        // Start throws if no object tagged AdsGameObject exists in the scene.
        _ads = GameObject.FindGameObjectWithTag("AdsGameObject").GetComponent<AdsController>();

        Debug.Log(ButtonList.Count);

        // The count guard keeps a second Start call from adding the ten buttons again.
        if (ButtonList.Count <= 0) {
            ButtonList.Add(Button1);
            ButtonList.Add(Button2);
            ButtonList.Add(Button3);
            ButtonList.Add(Button4);
            ButtonList.Add(Button5);
            ButtonList.Add(Button6);
            ButtonList.Add(Button7);
            ButtonList.Add(Button8);
            ButtonList.Add(Button9);
            ButtonList.Add(Button10);
        }

        // Arms the one-time unlock pass in Update.
        GameStatus.LevelsToUnlock = true;
	}
	
	// Update is called once per frame
	public void Update () {
        // Runs once per Start, because the flag is cleared after the pass, so sprite suffixes are
        // not appended again on later frames.
        if (LevelSelectionPanel.IsVisible && GameStatus.UnlockedLevelIndex > 0 && GameStatus.LevelsToUnlock) {
            // Counts down from UnlockedLevelIndex to 1, so ButtonList[0], the first level, is
            // never reskinned; with the default of 9 it reskins Buttons 2 to 10.
            for (int i = GameStatus.UnlockedLevelIndex; i > 0; i--) {
                dfButton button = ButtonList[i];
                if (button != null) {
                    string sprite = button.BackgroundSprite;

                    string level_number = null;
                    // The suffix repeats the level number, so Button3 becomes Button33; only the
                    // exact name Button10 takes two digits and becomes Button1010.
                    if (sprite == "Button10") {
                        level_number = sprite.Substring(sprite.Length - 2, 2);
                    }
                    else {
                        level_number = sprite.Substring(sprite.Length - 1, 1);
                    }
                        
                    string new_sprite = sprite + level_number;

                    Debug.Log(new_sprite);
                    button.BackgroundSprite = new_sprite;
                    button.Enable();
                }
            }

            GameStatus.LevelsToUnlock = false;
        }
    }

    public void OnClick(dfControl control, dfMouseEventArgs mouseEvent) {
        if (control.name == "Button1") {
            // The ad is requested before any state changes for the chosen level.
            _ads.ShowInterstitialAd();

            GameStatus.CurrentLevelIndex = 0;
            GameStatus.Difficulty = DifficultyState.Kill;
            // Integer Random.Range excludes the maximum, so TotalDeers is 8 or 9 and RequiredDeers
            // is always 4.
            GameStatus.TotalDeers = UnityEngine.Random.Range(8, 10);
            GameStatus.RequiredDeers = UnityEngine.Random.Range(4, 5);
            GameStatus.Killed = 0;
                    
            // Level selection is hidden before the brief is shown, and CurrentScreen is set to
            // match, so Escape in MainMenuPlayerScript leads back to level selection.
            LevelSelectionPanel.IsVisible = false;
            MissionBriefPanel.IsVisible = true;
            GameStatus.CurrentScreen = GameScreen.MissionBrief;
        }

        if (control.name == "Button2") {
            _ads.ShowInterstitialAd();

            GameStatus.CurrentLevelIndex = 1;
            GameStatus.Difficulty = DifficultyState.KillWithoutZoom;
            GameStatus.TotalDeers = UnityEngine.Random.Range(8, 10);
            // RequiredDeers is always 5 here.
            GameStatus.RequiredDeers = UnityEngine.Random.Range(5, 6);
            GameStatus.Killed = 0;

            LevelSelectionPanel.IsVisible = false;
            MissionBriefPanel.IsVisible = true;
            GameStatus.CurrentScreen = GameScreen.MissionBrief;
        }

        if (control.name == "Button3") {
            _ads.ShowInterstitialAd();

            GameStatus.CurrentLevelIndex = 2;
            GameStatus.Difficulty = DifficultyState.KillWithZoom;
            GameStatus.TotalDeers = UnityEngine.Random.Range(8, 10);
            GameStatus.RequiredDeers = UnityEngine.Random.Range(6, 7);
            GameStatus.Killed = 0;

            LevelSelectionPanel.IsVisible = false;
            MissionBriefPanel.IsVisible = true;
            GameStatus.CurrentScreen = GameScreen.MissionBrief;
        }

        if (control.name == "Button4") {
            _ads.ShowInterstitialAd();

            GameStatus.CurrentLevelIndex = 3;
            // Level index 3 also makes the deer in DeerScript flee whenever they are not in
            // contact with anything.
            GameStatus.Difficulty = DifficultyState.KillWhileRunning;
            GameStatus.TotalDeers = UnityEngine.Random.Range(8, 10);
            GameStatus.RequiredDeers = UnityEngine.Random.Range(5, 6);
            GameStatus.Killed = 0;

            LevelSelectionPanel.IsVisible = false;
            MissionBriefPanel.IsVisible = true;
            GameStatus.CurrentScreen = GameScreen.MissionBrief;
        }

        if (control.name == "Button5") {
            _ads.ShowInterstitialAd();

            GameStatus.CurrentLevelIndex = 4;
            GameStatus.Difficulty = DifficultyState.KillUsingHeadshot;
            GameStatus.TotalDeers = UnityEngine.Random.Range(8, 10);
            // RequiredDeers is always 3 here.
            GameStatus.RequiredDeers = UnityEngine.Random.Range(3, 4);
            GameStatus.Killed = 0;

            LevelSelectionPanel.IsVisible = false;
            MissionBriefPanel.IsVisible = true;
            GameStatus.CurrentScreen = GameScreen.MissionBrief;
        }

        if (control.name == "Button6") {
            _ads.ShowInterstitialAd();

            GameStatus.CurrentLevelIndex = 5;
            GameStatus.Difficulty = DifficultyState.KillInTime;
            GameStatus.TotalDeers = UnityEngine.Random.Range(8, 10);
            GameStatus.RequiredDeers = UnityEngine.Random.Range(7, 8);
            GameStatus.Killed = 0;
            // The float overload includes both ends, giving 3 to 4 minutes. Only this branch and
            // Button9's set TimeAllowed, so the other branches leave whatever value it already
            // held.
            GameStatus.TimeAllowed = Random.Range(3f, 4f);

            LevelSelectionPanel.IsVisible = false;
            MissionBriefPanel.IsVisible = true;
            GameStatus.CurrentScreen = GameScreen.MissionBrief;
        }

        if (control.name == "Button7") {
            _ads.ShowInterstitialAd();

            GameStatus.CurrentLevelIndex = 6;
            GameStatus.Difficulty = DifficultyState.KillWithBullets;
            GameStatus.TotalDeers = UnityEngine.Random.Range(8, 10);
            // TotalDeers is 8 or 9 and RequiredDeers is always 7.
            GameStatus.RequiredDeers = UnityEngine.Random.Range(7, 8);
            GameStatus.Killed = 0;
            // 10 to 12 bullets; only this branch and Button8's set TotalBullets.
            GameStatus.TotalBullets = UnityEngine.Random.Range(10, 13);

            LevelSelectionPanel.IsVisible = false;
            MissionBriefPanel.IsVisible = true;
            GameStatus.CurrentScreen = GameScreen.MissionBrief;
        }

        if (control.name == "Button8") {
            _ads.ShowInterstitialAd();

            GameStatus.CurrentLevelIndex = 7;
            GameStatus.Difficulty = DifficultyState.KillWithBulletsUsingHeadshot;
            GameStatus.TotalDeers = UnityEngine.Random.Range(8, 10);
            GameStatus.RequiredDeers = UnityEngine.Random.Range(4, 5);
            GameStatus.Killed = 0;
            GameStatus.TotalBullets = UnityEngine.Random.Range(10, 13);

            LevelSelectionPanel.IsVisible = false;
            MissionBriefPanel.IsVisible = true;
            GameStatus.CurrentScreen = GameScreen.MissionBrief;
        }

        if (control.name == "Button9") {
            _ads.ShowInterstitialAd();

            GameStatus.CurrentLevelIndex = 8;
            GameStatus.Difficulty = DifficultyState.KillInTimeUsingHeadshot;
            // 17 to 19 deers, with 7 to be killed.
            GameStatus.TotalDeers = UnityEngine.Random.Range(17, 20);
            GameStatus.RequiredDeers = UnityEngine.Random.Range(7, 8);
            GameStatus.Killed = 0;
            GameStatus.TimeAllowed = Random.Range(3f, 4f);

            LevelSelectionPanel.IsVisible = false;
            MissionBriefPanel.IsVisible = true;
            GameStatus.CurrentScreen = GameScreen.MissionBrief;
        }

        if (control.name == "Button10") {
            _ads.ShowInterstitialAd();

            GameStatus.CurrentLevelIndex = 9;
            GameStatus.Difficulty = DifficultyState.KillUsingHeadshotConstraint;
            // 18 or 19 deers, with 10 or 11 required.
            GameStatus.TotalDeers = UnityEngine.Random.Range(18, 20);
            GameStatus.RequiredDeers = UnityEngine.Random.Range(10, 12);
            GameStatus.Killed = 0;

            LevelSelectionPanel.IsVisible = false;
            MissionBriefPanel.IsVisible = true;
            GameStatus.CurrentScreen = GameScreen.MissionBrief;
        }

        // Showing the loading panel starts LoadingLevelPanel's five-second countdown to the
        // GamePlay scene.
        if (control.name == "HuntButton") {
            LoadingPanel.IsVisible = true;
            MissionBriefPanel.IsVisible = false;
            GameStatus.CurrentScreen = GameScreen.Loading;
        }
    }
}
