/*
 * Starts the game, then echoes and runs each non-blank input line until input ends.
 */
using System;

public static class Program {
    public static void Main() {
        Game.Start();
        string line;
        while ((line = Console.ReadLine()) != null) {
            if (line.Trim() == "") continue;
            Console.WriteLine("> " + line);
            Game.Run(line);
        }
    }
}
