/*
 * Holds shared game state in static fields that level selection fills in, the brief labels read,
 * and gameplay updates. A level click writes the counts, limits and CurrentLevelIndex. UpdateBrief
 * then rewrites the brief strings from those values, and GetCurrentBrief picks the one for the
 * current level. Pause and Resume toggle Time.timeScale together with GamePaused, and the Reset
 * methods zero each group of counters.
 */
using UnityEngine;

public static class GameStatus {

    /// <summary>
    /// Static initializers run in declaration order, so the counts used here are still zero and the
    /// texts read "Kill 0 deers out of 0" until UpdateBrief runs; index i is the brief for level
    /// index i.
    /// </summary>
    public static string[] DifficultyList = new string[] {
        "Kill " + RequiredDeers.ToString() + " deers out of " + TotalDeers.ToString() + " .",      
        "Kill " + RequiredDeers.ToString() + " deers out of " + TotalDeers.ToString() + " deers without zoom.",
        "Kill " + RequiredDeers.ToString() + " deers out of " + TotalDeers.ToString() + " deers with zoom.",
        "Kill " + RequiredDeers.ToString() + " deers out of " + TotalDeers.ToString() + " deers while running.",
        "Kill " + RequiredDeers.ToString() + " deers out of " + TotalDeers.ToString() + " deers using headshot.",
        "Kill " + RequiredDeers.ToString() + " deers out of " + TotalDeers.ToString() + " deers in " + TimeAllowed.ToString() + " minutes.",
        "Kill " + RequiredDeers.ToString() + " deers out of " + TotalDeers.ToString() + " deers with " + TotalBullets.ToString() + " bullets.",
        "Kill " + RequiredDeers.ToString() + " deers out of " + TotalDeers.ToString() + " deers with " + TotalBullets.ToString() + " bullets using headshot.",
        "Kill " + RequiredDeers.ToString() + " deers out of " + TotalDeers.ToString() + " deers in " + TimeAllowed.ToString() + " minutes using headshot.",
        "Kill " + RequiredDeers.ToString() + " deers out of " + TotalDeers.ToString() + " deers using heashot"
    };

    /// <summary>
    /// The main menu reads this in Start to reopen level selection instead of the main panel.
    /// </summary>
    public static string CurrentScreen = GameScreen.MainMenu;
    public static string MissionAccomplished = "Mission Accomplished";
    public static string MissionFailed = "Mission Failed";

    public static float Volume = 0.7f;
    public static int CurrentLevelIndex = 0;
    public static int TotalDeers = 0;
    public static int RequiredDeers = 0;
    public static int Killed = 0;

    public static float TimeAllowed = 0f;
    public static float TimeUsed = 0f;

    public static int TotalBullets = 0;
    public static int UsedBullets = 0;

    public static string GameOver = string.Empty;
    public static bool GameStarted = true;
    public static bool GamePaused = false;

    public static DifficultyState Difficulty = DifficultyState.Kill;

    /// <summary>
    /// Highest ButtonList index that level selection unlocks; it must be 9 or less.
    /// </summary>
    public static int UnlockedLevelIndex = 9;
    public static bool LevelsToUnlock = false;

    public static void Pause() {
        // A time scale of zero makes Time.deltaTime zero, which stops every movement and timer
        // scaled by it.
        Time.timeScale = 0f;
        GamePaused = true;
    }

    public static void Resume() {
        Time.timeScale = 1f;
        GamePaused = false;
    }

    /// <summary>
    /// Call this after changing the counts so the brief texts show them; MissionBriefPanelEvents
    /// does so on every frame the brief is visible.
    /// </summary>
    public static void UpdateBrief() {
        DifficultyList[0] = "Kill " + RequiredDeers.ToString() + " deers out of " + TotalDeers.ToString() + " .";
        DifficultyList[1] = "Kill " + RequiredDeers.ToString() + " deers out of " + TotalDeers.ToString() + " deers without zoom.";
        DifficultyList[2] = "Kill " + RequiredDeers.ToString() + " deers out of " + TotalDeers.ToString() + " deers with zoom.";
        DifficultyList[3] = "Kill " + RequiredDeers.ToString() + " deers out of " + TotalDeers.ToString() + " deers while running.";
        DifficultyList[4] = "Kill " + RequiredDeers.ToString() + " deers out of " + TotalDeers.ToString() + " deers using headshot.";
        // The cast truncates, so a TimeAllowed of 3.8 is shown as 3 minutes.
        DifficultyList[5] = "Kill " + RequiredDeers.ToString() + " deers out of " + TotalDeers.ToString() + " deers in " + ((int)TimeAllowed).ToString() + " minutes.";
        DifficultyList[6] = "Kill " + RequiredDeers.ToString() + " deers out of " + TotalDeers.ToString() + " deers with " + TotalBullets.ToString() + " bullets.";
        DifficultyList[7] = "Kill " + RequiredDeers.ToString() + " deers out of " + TotalDeers.ToString() + " deers with " + TotalBullets.ToString() + " bullets using headshot.";
        DifficultyList[8] = "Kill " + RequiredDeers.ToString() + " deers out of " + TotalDeers.ToString() + " deers in " + ((int)TimeAllowed).ToString() + " minutes using headshot.";
        DifficultyList[9] = "Kill " + RequiredDeers.ToString() + " deers out of " + TotalDeers.ToString() + " deers using heashot";
    }

    public static string GetCurrentBrief() {
        // CurrentLevelIndex must be 0 to 9, since the array holds ten entries.
        return DifficultyList[CurrentLevelIndex];
    }

    public static void ResetBullet() {
        TotalBullets = 0;
        UsedBullets = 0;
    }

    public static void ResetTime() {
        TimeAllowed = 0f;
        TimeUsed = 0f;
    }

    public static void ResetDeers() {
        TotalDeers = 0;
        RequiredDeers = 0;
        Killed = 0;
    }
 
}
