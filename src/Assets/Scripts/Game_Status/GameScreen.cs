/*
 * Names of the UI screens; GameStatus.CurrentScreen holds one of these, and the menu scripts
 * compare against it to choose which panels to show and where Escape leads.
 */
using UnityEngine;

public static class GameScreen {
    public static string MainMenu = "MainMenu";
    public static string Volume = "Volume";
    public static string MoreGame = "MoreGame";
    public static string LevelSelection = "LevelSelection";
    public static string MissionBrief = "MissionBrief";
    public static string Loading = "Loading";
    public static string Exit = "Exit";
    public static string GamePlay = "GamePlay";
    public static string Paused = "Paused";
    public static string GameOver = "GameOver";
}
