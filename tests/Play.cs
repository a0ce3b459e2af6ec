using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts share static state, as in Unity: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the example does and types its commands.
public static class Play {
    public static StringWriter Output;

    public static void Begin(params string[] commands) {
        // Static state outlives a test, so screen, level and pause are reset before each start.
        GameStatus.CurrentScreen = GameScreen.MainMenu;
        GameStatus.CurrentLevelIndex = 0;
        GameStatus.Resume();
        Output = new StringWriter();
        // Console output is captured so tests can search what was printed.
        Console.SetOut(Output);
        Game.Start();
        Run(commands);
    }

    public static void Run(params string[] commands) {
        foreach (string command in commands) Game.Run(command);
    }

    public static T Find<T>(string name) where T : Component {
        return GameObject.Find(name).GetComponent<T>();
    }

    public static bool Shown(string name) {
        return Find<dfControl>(name).IsVisible;
    }
}
