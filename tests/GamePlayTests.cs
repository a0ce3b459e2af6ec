/*
 * Loads the hunt scene through Play's commands and checks the objective panel, pausing, deer
 * behaviour and the fireball's speed. Each test starts with Play.Begin, which resets GameStatus
 * and rebuilds the main menu, and most then load GamePlay. Time passes only through wait commands,
 * one 0.02-second frame at a time. Some tests send trigger and collision messages straight to a
 * deer's object, which calls its handlers at once without a frame passing.
 */
using UnityEngine;
using Xunit;

public class GamePlayTests {
    /// <summary>
    /// Looked up by name on each use, since every load builds new deer objects.
    /// </summary>
    private static Transform Near { get { return GameObject.Find("NearDeer").transform; } }
    private static Transform Far { get { return GameObject.Find("FarDeer").transform; } }

    /// <summary>
    /// The new object joins the live scene and is passed as the collider a deer touches.
    /// </summary>
    private static Collider Thing(string tag) {
        GameObject thing = new GameObject("Thing");
        thing.tag = tag;
        return thing.AddComponent<Collider>();
    }

    // How far, in degrees, the deer turns over the next seconds.
    private static float Turning(Transform deer, float seconds) {
        float turned = 0f, heading = deer.localEulerAngles.y;
        for (int frame = 0; frame < seconds / Game.FrameStep; frame++) {
            Play.Run("wait 0.02");
            // Wraps one frame's heading change to -180..180, so the sum counts turns the short
            // way. For example, 350 to 10 gives (10 - 350 + 540) % 360 - 180 = 20.
            float step = (deer.localEulerAngles.y - heading + 540f) % 360f - 180f;
            turned += System.Math.Abs(step);
            heading = deer.localEulerAngles.y;
        }
        return turned;
    }

    [Fact]
    public void ObjectiveShowsTheBriefAndOuterPanelFitsItsLevel() {
        Play.Begin();
        for (int level = 0; level < 10; level++) {
            GameStatus.CurrentLevelIndex = level;
            Play.Run("load GamePlay");
            dfPanel outer = Play.Find<dfPanel>("OuterPanel");
            // Levels 0 to 4 and 9 expect the 302x109 panel, and levels 5 to 8 the 400x150 one.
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
        // A time scale of 0 makes Engine.Step's deltaTime 0, and the deer positions are expected
        // to stay where they were.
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
        // In one second, the far deer walked from z 40 to about 42.
        Assert.InRange(Far.position.z, 41.9f, 42.1f);

        // At level index 3, the fourth level, both deer run, even the far one.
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

        // Bumping into something at 350 degrees, the deer turns the short way to its new heading (-180 to 0).
        Near.localEulerAngles = new Vector3(0, 350, 0);
        Near.gameObject.SendMessage("OnCollisionEnter", new Collision());
        Assert.InRange(Turning(Near, 3), 0f, 180f);

        deer.Die();
        Assert.Equal("death", Near.GetComponent<Animation>().clip.name);
        // The deer is still there 4.9 seconds after Die and gone by 5.1.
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
        // A locked deer keeps its heading of 180.
        Assert.Equal(180f, deer.transform.localEulerAngles.y);

        // Turned to 359 degrees, it heads for -180 to 180 the short way.
        deer.GetComponent<MainMenuDeerScript>().HeadshotLocked = false;
        deer.transform.localEulerAngles = new Vector3(0, 179, 0);
        deer.SendMessage("OnTriggerEnter", Thing("tree"));
        Assert.InRange(Turning(deer.transform, 5), 0f, 180f);
    }

    [Fact]
    public void FireBallFliesSixtyUnitsASecond() {
        Play.Begin("load GamePlay");
        float start = GameObject.Find("FireBall").transform.position.z;
        Play.Run("wait 1");
        // Fifty frames in one second move the fireball about 60 units along z.
        Assert.InRange(GameObject.Find("FireBall").transform.position.z - start, 59.9f, 60.1f);
    }
}
