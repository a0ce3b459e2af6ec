using UnityEngine;
using Xunit;

public class GamePlayTests {
    private static Transform Near { get { return GameObject.Find("NearDeer").transform; } }
    private static Transform Far { get { return GameObject.Find("FarDeer").transform; } }

    private static Collider Thing(string tag) {
        GameObject thing = new GameObject("Thing");
        thing.tag = tag;
        return thing.AddComponent<Collider>();
    }

    [Fact]
    public void ObjectiveShowsTheBriefAndOuterPanelFitsItsLevel() {
        Play.Begin();
        for (int level = 0; level < 10; level++) {
            GameStatus.CurrentLevelIndex = level;
            Play.Run("load GamePlay");
            dfPanel outer = Play.Find<dfPanel>("OuterPanel");
            bool small = level <= 4 || level == 9;
            Assert.Equal(small ? 302 : 400, outer.Width);
            Assert.Equal(small ? 109 : 150, outer.Height);
            Assert.Equal(GameStatus.GetCurrentBrief(), Play.Find<dfRichTextLabel>("Objective").Text);
        }
    }

    [Fact]
    public void PauseButtonFreezesTheGame() {
        Play.Begin("load GamePlay", "wait 1", "click PauseButton");
        Vector3 near = Near.position, far = Far.position;
        Play.Run("wait 1");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(GameStatus.GamePaused);
        Assert.True(Play.Shown("PausePanel"));
        Assert.False(Play.Shown("PauseButtonPanel"));
        Assert.Equal(near, Near.position);
        Assert.Equal(far, Far.position);
    }

    [Fact]
    public void DeerRunFromTheHunterAndAllRunAtLevelFour() {
        Play.Begin("load GamePlay", "wait 1");
        Assert.Equal("run", Near.GetComponent<Animation>().clip.name);
        Assert.True(Near.GetComponent<DeerScript>().IsRunning);
        Assert.Equal("walk", Far.GetComponent<Animation>().clip.name);
        Assert.InRange(Far.position.z, 41.9f, 42.1f);

        GameStatus.CurrentLevelIndex = 3;
        Play.Run("load GamePlay", "wait 0.1");
        Assert.True(Near.GetComponent<DeerScript>().IsRunning);
        Assert.True(Far.GetComponent<DeerScript>().IsRunning);
    }

    [Fact]
    public void DeerTurnsAtATreeAndIsGoneFiveSecondsAfterDying() {
        Play.Begin("load GamePlay", "wait 0.1");
        DeerScript deer = Near.GetComponent<DeerScript>();
        Near.gameObject.SendMessage("OnTriggerEnter", Thing("Untagged"));
        Assert.True(deer.Scared);
        Assert.Equal(0f, Near.localEulerAngles.y);

        Near.gameObject.SendMessage("OnTriggerEnter", Thing("tree"));
        Assert.False(deer.Scared);
        Assert.Equal(180f, Near.localEulerAngles.y);

        deer.Die();
        Assert.Equal("death", Near.GetComponent<Animation>().clip.name);
        Play.Run("wait 4.9");
        Assert.NotNull(GameObject.Find("NearDeer"));
        Play.Run("wait 0.2");
        Assert.Null(GameObject.Find("NearDeer"));
    }

    [Fact]
    public void MainMenuDeerTurnsAtATreeUnlessHeadshotLocked() {
        Play.Begin();
        GameObject deer = GameObject.Find("MainMenuDeer");
        deer.SendMessage("OnTriggerEnter", Thing("tree"));
        Assert.Equal(180f, deer.transform.localEulerAngles.y);

        deer.GetComponent<MainMenuDeerScript>().HeadshotLocked = true;
        deer.SendMessage("OnTriggerEnter", Thing("tree"));
        Assert.Equal(180f, deer.transform.localEulerAngles.y);
    }

    [Fact]
    public void FireBallFliesSixtyUnitsASecond() {
        Play.Begin("load GamePlay");
        float start = GameObject.Find("FireBall").transform.position.z;
        Play.Run("wait 1");
        Assert.InRange(GameObject.Find("FireBall").transform.position.z - start, 59.9f, 60.1f);
    }
}
