// Plays Unity's part for the game's scripts: builds the two scenes as their scene files would hold them,
// runs the frames, delivers clicks, keys and slider changes, and prints what the screen shows.
using System;
using System.Globalization;
using UnityEngine;

public static class Game {
    /// <summary>
    /// Seconds per simulated frame. Each command that runs ends with one step of this length, and
    /// wait counts its frames in it, so "wait 1" runs 50 frames.
    /// </summary>
    public const float FrameStep = 0.02f;

    public static void Start() {
        Application.levels["MainMenu"] = BuildMainMenu;
        Application.levels["GamePlay"] = BuildGamePlay;
        // LoadLevel builds the main menu at once. The step after it runs every script's Start and
        // first Update, so the first printed screen already shows what they set.
        Application.LoadLevel("MainMenu");
        Engine.Step(FrameStep);
        PrintScreen();
    }

    public static void Run(string line) {
        // Only the command word is split off, so the argument keeps any inner spaces. A line of
        // only spaces gives an empty word and falls to the unknown-command branch.
        string[] words = line.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1].Trim() : "";
        float number;
        // Parsed with the invariant culture so "0.25" reads the same in every locale; only slide
        // and wait use the result.
        bool isNumber = float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        KeyCode key;
        if (words[0] == "click") {
            dfControl control = Find(argument);
            // Find has already printed why. Returning here means no frame passes and nothing is
            // printed.
            if (control == null) return;
            // IsVisible also checks every parent control, so a button on a hidden panel is refused
            // too; IsEnabled is the button's own flag.
            if (!control.IsVisible || !control.IsEnabled) {
                Console.WriteLine(argument + " is not shown or not enabled: the click is refused");
                return;
            }
            // Handlers get two arguments, the control and the mouse arguments; Engine.Call skips
            // methods whose parameter count differs.
            Deliver(control, "OnClick", control, new dfMouseEventArgs());
        }
        else if (words[0] == "key" && Enum.TryParse(argument, out key)) {
            // The key counts as down only during the step at the end of Run, after which
            // Engine.Step clears it.
            Engine.PressKey(key);
        }
        else if (words[0] == "slide" && isNumber) {
            // Always targets VolumeBar, whether or not its panel is shown.
            dfProgressBar bar = Find("VolumeBar") as dfProgressBar;
            if (bar == null) return;
            // The value is stored before the message goes out, so handlers that read bar.Value see
            // the new one.
            bar.Value = number;
            Deliver(bar, "OnValueChanged", bar, number);
        }
        else if (words[0] == "wait" && isNumber) {
            // Runs round(number / FrameStep) - 1 frames and lets the step at the end of Run make
            // up the last. So "wait 1" gives 49 + 1 = 50 frames, and "wait 0.02" or "wait 0" gives
            // one.
            for (int frame = 1; frame < Math.Round(number / FrameStep); frame++) Engine.Step(FrameStep);
        }
        else if (words[0] == "load") {
            // For a name not in Application.levels, LoadLevel prints a message and the current
            // scene stays; a frame still runs.
            Application.LoadLevel(argument);
        }
        else {
            Console.WriteLine("Unknown command: " + line + " (click NAME, key Escape, slide VALUE, wait SECONDS, load NAME)");
            // Returning before the step means a mistyped command lets no time pass.
            return;
        }
        Engine.Step(FrameStep);
        PrintScreen();
    }

    public static void PrintScreen() {
        // Lists the screen and time scale, then every visible control, each AudioSource's volume,
        // each object with an Animation and each fireball, in the order the objects were created.
        Console.WriteLine("Screen: " + GameStatus.CurrentScreen + ", time scale " + Time.timeScale);
        foreach (dfControl control in UnityEngine.Object.FindObjectsOfType<dfControl>()) {
            if (!control.IsVisible) continue;
            dfButton button = control as dfButton;
            dfRichTextLabel label = control as dfRichTextLabel;
            // Each line holds the name, a label's quoted text, a button's sprite, the size and
            // "disabled" when off, e.g. "  Button2 sprite Button2 0x0 disabled" for a shown but
            // locked level button.
            Console.WriteLine("  " + control.name + (label != null ? " \"" + label.Text + "\"" : "")
                + (button != null && button.BackgroundSprite != null ? " sprite " + button.BackgroundSprite : "")
                + " " + control.Width + "x" + control.Height + (control.IsEnabled ? "" : " disabled"));
        }
        foreach (AudioSource source in UnityEngine.Object.FindObjectsOfType<AudioSource>()) {
            Console.WriteLine("  volume of " + source.name + ": " + source.volume);
        }
        foreach (Animation deer in UnityEngine.Object.FindObjectsOfType<Animation>()) {
            Console.WriteLine("  " + deer.name + " " + (deer.clip != null ? deer.clip.name : "still") + " at " + deer.transform.position);
        }
        foreach (FireBall ball in UnityEngine.Object.FindObjectsOfType<FireBall>()) {
            Console.WriteLine("  fireball at " + ball.transform.position);
        }
    }

    private static dfControl Find(string name) {
        // Takes the first live object with that name. An object without a dfControl gets the same
        // message as a missing one.
        GameObject found = GameObject.Find(name);
        dfControl control = found != null ? found.GetComponent<dfControl>() : null;
        if (control == null) Console.WriteLine("There is no control named " + name);
        return control;
    }

    // As Daikon Forge does: the event goes to the control's object, then to each object above it.
    private static void Deliver(dfControl control, string message, params object[] args) {
        // Bubbles from the control's own object up through each parent. A click on Button3 reaches
        // Button3, then LevelSelectionPanel, then UI Root with its three menu scripts; every
        // component on each object gets the same arguments.
        for (Transform t = control.transform; t != null; t = t.parent) {
            t.gameObject.SendMessage(message, args);
        }
    }

    /// <summary>
    /// Every panel starts hidden and each child control starts visible, so the children appear as
    /// soon as their panel is made visible.
    /// </summary>
    public static void BuildMainMenu() {
        GameObject uiCamera = new GameObject("UI Camera");
        uiCamera.AddComponent<AudioSource>();
        GameObject ads = new GameObject("Ads");
        ads.tag = "AdsGameObject";
        ads.AddComponent<AdsController>();

        // Three scripts share this root. Since Deliver climbs to it, every click and value change
        // in the menu reaches them.
        GameObject root = new GameObject("UI Root");
        MainMenuPlayerScript menu = root.AddComponent<MainMenuPlayerScript>();
        LevelSelectionButtonEvents levels = root.AddComponent<LevelSelectionButtonEvents>();
        root.AddComponent<MainMenuEventScript>().uiCamera = uiCamera;

        menu.MainMenuPanel = Control<dfPanel>("MainMenuPanel", root, false);
        Control<dfButton>("PlayButton", menu.MainMenuPanel.gameObject, true);
        Control<dfButton>("VolumeButton", menu.MainMenuPanel.gameObject, true);
        menu.VolumePanel = Control<dfPanel>("VolumePanel", root, false);
        Control<dfProgressBar>("VolumeBar", menu.VolumePanel.gameObject, true).gameObject.AddComponent<ProgressBarEvents>();
        menu.MoreGamePanel = Control<dfPanel>("MoreGamePanel", root, false);

        // One panel is stored in both scripts' fields.
        menu.LevelSelectionPanel = levels.LevelSelectionPanel = Control<dfPanel>("LevelSelectionPanel", root, false);
        // Ten level buttons are made, each using its own name as its sprite, with only Button1
        // enabled. The reflection call needs LevelSelectionButtonEvents to have public fields
        // Button1 to Button10; otherwise GetField returns null and SetValue throws.
        for (int i = 1; i <= 10; i++) {
            dfButton button = Control<dfButton>("Button" + i, levels.LevelSelectionPanel.gameObject, true);
            button.BackgroundSprite = "Button" + i;
            button.IsEnabled = i == 1;
            typeof(LevelSelectionButtonEvents).GetField("Button" + i).SetValue(levels, button);
        }

        menu.MissionBriefPanel = levels.MissionBriefPanel = Control<dfPanel>("MissionBriefPanel", root, false);
        MissionBriefPanelEvents brief = menu.MissionBriefPanel.gameObject.AddComponent<MissionBriefPanelEvents>();
        brief.Brief = Control<dfRichTextLabel>("Brief", menu.MissionBriefPanel.gameObject, true);
        Control<dfButton>("HuntButton", menu.MissionBriefPanel.gameObject, true);

        levels.LoadingPanel = Control<dfPanel>("LoadingPanel", root, false);
        Control<dfTextureSprite>("LoadingSprite", levels.LoadingPanel.gameObject, true).gameObject.AddComponent<LoadingLevelPanel>();
        menu.ExitPanel = Control<dfPanel>("ExitPanel", root, false);

        new GameObject("M24_Gun");
        // Only this deer is handed to the menu script; MainMenuDeer is reached by name.
        menu.deer = Deer<DeerScript>("Deer", new Vector3(10, 0, 60));
        Deer<MainMenuDeerScript>("MainMenuDeer", new Vector3(-10, 0, 70));
    }

    /// <summary>
    /// Builds the hunt scene: two deer straight ahead at z 20 and 40, a fireball, and the top-level
    /// panels, which are made with no parent.
    /// </summary>
    public static void BuildGamePlay() {
        new GameObject("M24_Gun");
        Deer<DeerScript>("NearDeer", new Vector3(0, 0, 20));
        Deer<DeerScript>("FarDeer", new Vector3(0, 0, 40));
        GameObject fireBall = new GameObject("FireBall");
        fireBall.AddComponent<FireBall>().fireBall = fireBall;

        dfPanel outerPanel = Control<dfPanel>("OuterPanel", null, true);
        // Set to the larger size here. GamePlayTests expect 302x109 after loading levels 0 to 4
        // and 9, and this size on the rest.
        outerPanel.Width = 400;
        outerPanel.Height = 150;
        outerPanel.gameObject.AddComponent<PanelEvents>().OuterPanel = outerPanel;
        Control<dfRichTextLabel>("Objective", outerPanel.gameObject, true).gameObject.AddComponent<ObjectiveEvents>();

        dfPanel pauseButtonPanel = Control<dfPanel>("PauseButtonPanel", null, true);
        PauseEvents pause = Control<dfButton>("PauseButton", pauseButtonPanel.gameObject, true).gameObject.AddComponent<PauseEvents>();
        pause.thisPanel = pauseButtonPanel;
        // PausePanel hangs from no parent, so hiding PauseButtonPanel does not hide it.
        pause.pausePanel = Control<dfPanel>("PausePanel", null, false);
    }

    /// <summary>
    /// Makes a named object and hangs it under parent, or at the top when parent is null. It then
    /// adds the control and sets only that control's own visibility flag.
    /// </summary>
    private static T Control<T>(string name, GameObject parent, bool visible) where T : dfControl, new() {
        GameObject control = new GameObject(name);
        control.transform.parent = parent != null ? parent.transform : null;
        T component = control.AddComponent<T>();
        component.IsVisible = visible;
        return component;
    }

    /// <summary>
    /// Adds Animation, Rigidbody and the script, then gives the script five clips named walk, run,
    /// idle, death and attack. T must have public fields with exactly those names, or SetValue
    /// throws on the null field. The Animation itself gets no clip.
    /// </summary>
    private static GameObject Deer<T>(string name, Vector3 position) where T : MonoBehaviour, new() {
        GameObject deer = new GameObject(name);
        deer.transform.position = position;
        deer.AddComponent<Animation>();
        deer.AddComponent<Rigidbody>();
        T script = deer.AddComponent<T>();
        foreach (string clip in new string[] { "walk", "run", "idle", "death", "attack" }) {
            AnimationClip animationClip = new AnimationClip();
            animationClip.name = clip;
            typeof(T).GetField(clip).SetValue(script, animationClip);
        }
        return deer;
    }
}
