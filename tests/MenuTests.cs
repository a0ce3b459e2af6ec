/*
 * Drives the main menu with the example's commands and checks which panels are shown,
 * GameStatus.CurrentScreen, each level's rules and brief, and lines written to the captured
 * console. Play.Begin restarts at the main menu with a fresh Play.Output for every test, so string
 * searches see only that test's output. Escape steps back one screen: from volume and from level
 * selection to the main menu, from the brief to level selection, and from the main menu to the
 * exit screen.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests {
    [Fact]
    public void MainMenuOpensAndComingBackOpensLevelSelection() {
        Play.Begin();
        Assert.True(Play.Shown("MainMenuPanel"));
        Assert.Equal(GameScreen.MainMenu, GameStatus.CurrentScreen);

        // CurrentScreen is static, so it survives the reload that rebuilds every object, and the
        // menu reopens at level selection.
        Play.Run("click PlayButton", "load MainMenu");
        Assert.False(Play.Shown("MainMenuPanel"));
        Assert.True(Play.Shown("LevelSelectionPanel"));
        Assert.Equal(GameScreen.LevelSelection, GameStatus.CurrentScreen);
    }

    [Fact]
    public void PlayAndVolumeButtonsOpenTheirScreensAndPlayTheClick() {
        Play.Begin("click VolumeButton");
        Assert.True(Play.Shown("VolumePanel"));
        Assert.False(Play.Shown("MainMenuPanel"));
        Assert.Equal(GameScreen.Volume, GameStatus.CurrentScreen);
        // The stub AudioSource prints this line from Play, so its presence shows the click sound
        // was started.
        Assert.Contains("AudioSource on UI Camera played", Play.Output.ToString());

        Play.Run("key Escape", "click PlayButton");
        Assert.True(Play.Shown("LevelSelectionPanel"));
        Assert.Equal(GameScreen.LevelSelection, GameStatus.CurrentScreen);
    }

    [Fact]
    public void EscapeGoesBack() {
        Play.Begin("click VolumeButton", "key Escape");
        Assert.True(Play.Shown("MainMenuPanel"));
        Assert.False(Play.Shown("VolumePanel"));

        Play.Run("click PlayButton", "click Button3", "key Escape");
        Assert.Equal(GameScreen.LevelSelection, GameStatus.CurrentScreen);
        Assert.True(Play.Shown("LevelSelectionPanel"));
        Assert.False(Play.Shown("MissionBriefPanel"));

        Play.Run("key Escape");
        Assert.Equal(GameScreen.MainMenu, GameStatus.CurrentScreen);
        Assert.True(Play.Shown("MainMenuPanel"));

        Play.Run("key Escape");
        Assert.Equal(GameScreen.Exit, GameStatus.CurrentScreen);
        Assert.True(Play.Shown("ExitPanel"));
        Assert.False(Play.Shown("MainMenuPanel"));
    }

    [Fact]
    public void VolumeSliderSetsEveryAudioSource() {
        Play.Begin("click VolumeButton");
        // A second source, made after the menu was built, must also get the slider's value.
        new GameObject("Music").AddComponent<AudioSource>();
        Play.Run("slide 0.25");
        Assert.All(Object.FindObjectsOfType<AudioSource>(), source => Assert.Equal(0.25f, source.volume));
    }

    [Fact]
    public void LevelSelectionUnlocksButtonsOnce() {
        Play.Begin("click PlayButton", "key Escape", "click PlayButton");
        Assert.Equal("Button1", Play.Find<dfButton>("Button1").BackgroundSprite);
        for (int i = 2; i <= 10; i++) {
            dfButton button = Play.Find<dfButton>("Button" + i);
            // On the second visit every locked button is enabled, and its sprite repeats its
            // number. For example, Button2 gets "Button22" and Button10 gets "Button1010".
            Assert.Equal("Button" + i + i, button.BackgroundSprite);
            Assert.True(button.IsEnabled);
        }
        // Escape has left level selection, so Button5 sits on a hidden panel and its click is
        // refused.
        Play.Run("click Nothing", "key Escape", "click Button5");
        Assert.Contains("There is no control named Nothing", Play.Output.ToString());
        Assert.Contains("Button5 is not shown or not enabled", Play.Output.ToString());
    }

    [Fact]
    public void ChoosingALevelSetsItsRulesShowsTheAdAndOpensTheBrief() {
        // One row per level index: lowest and highest TotalDeers, then lowest and highest
        // RequiredDeers. For example, level 8 allows 17 to 19 deer with 7 required.
        int[,] rules = {
            { 8, 9, 4, 4 }, { 8, 9, 5, 5 }, { 8, 9, 6, 6 }, { 8, 9, 5, 5 }, { 8, 9, 3, 3 },
            { 8, 9, 7, 7 }, { 8, 9, 7, 7 }, { 8, 9, 4, 4 }, { 17, 19, 7, 7 }, { 18, 19, 10, 11 }
        };
        Play.Begin("click PlayButton");
        for (int level = 0; level < 10; level++) {
            // Reset before each click; the checks below expect 0 time and 0 bullets on levels that
            // set neither.
            GameStatus.ResetTime();
            GameStatus.ResetBullet();
            Play.Run("click Button" + (level + 1));
            Assert.Equal(level, GameStatus.CurrentLevelIndex);
            Assert.Equal((DifficultyState)level, GameStatus.Difficulty);
            Assert.InRange(GameStatus.TotalDeers, rules[level, 0], rules[level, 1]);
            Assert.InRange(GameStatus.RequiredDeers, rules[level, 2], rules[level, 3]);
            if (level == 5 || level == 8) Assert.InRange(GameStatus.TimeAllowed, 3f, 4f);
            else Assert.Equal(0f, GameStatus.TimeAllowed);
            if (level == 6 || level == 7) Assert.InRange(GameStatus.TotalBullets, 10, 12);
            else Assert.Equal(0, GameStatus.TotalBullets);
            Assert.Equal(GameScreen.MissionBrief, GameStatus.CurrentScreen);
            Assert.True(Play.Shown("MissionBriefPanel"));
            Assert.False(Play.Shown("LevelSelectionPanel"));
            // Goes back from the brief to level selection for the next button.
            Play.Run("key Escape");
        }
        // One interstitial ad per level chosen; splitting on the phrase gives one more piece than
        // the number of times it appears.
        Assert.Equal(10, Play.Output.ToString().Split("interstitial ad shown").Length - 1);
    }

    [Fact]
    public void BriefShowsTheChosenLevel() {
        // Button7 is level index 6, one of the levels with bullets, so the brief uses the bullets
        // wording.
        Play.Begin("click PlayButton", "click Button7");
        Assert.Equal("Kill " + GameStatus.RequiredDeers + " deers out of " + GameStatus.TotalDeers + " deers with "
            + GameStatus.TotalBullets + " bullets.", Play.Find<dfRichTextLabel>("Brief").Text);
    }

    [Fact]
    public void HuntButtonLoadsGamePlayAfterFiveSeconds() {
        Play.Begin("click PlayButton", "click Button1", "click HuntButton");
        Assert.True(Play.Shown("LoadingPanel"));
        Assert.Equal(GameScreen.Loading, GameStatus.CurrentScreen);

        // At 4.9 seconds after Hunt the old scene is still up; by 5.1 GamePlay has replaced it,
        // LoadingPanel included.
        Play.Run("wait 4.9");
        Assert.Null(GameObject.Find("OuterPanel"));

        Play.Run("wait 0.2");
        Assert.NotNull(GameObject.Find("OuterPanel"));
        Assert.Null(GameObject.Find("LoadingPanel"));
        Assert.Equal(GameScreen.GamePlay, GameStatus.CurrentScreen);
    }

    [Fact]
    public void UpdateBriefWritesTheLevelsNumbers() {
        // Runs straight on GameStatus without Play.Begin. The expected text shows 3.7 minutes
        // written as 3, and the wording follows CurrentLevelIndex at the time the brief is read.
        GameStatus.RequiredDeers = 7;
        GameStatus.TotalDeers = 8;
        GameStatus.TimeAllowed = 3.7f;
        GameStatus.TotalBullets = 11;
        GameStatus.UpdateBrief();
        GameStatus.CurrentLevelIndex = 5;
        Assert.Equal("Kill 7 deers out of 8 deers in 3 minutes.", GameStatus.GetCurrentBrief());
        GameStatus.CurrentLevelIndex = 6;
        Assert.Equal("Kill 7 deers out of 8 deers with 11 bullets.", GameStatus.GetCurrentBrief());
    }
}
