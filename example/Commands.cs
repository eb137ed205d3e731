/*
 * Turns a player's text commands, one per line, into actions on the objects the engine host holds:
 * clicking a button, pressing or releasing a held control, holding a key, waiting, moving the
 * playing robot, sending a message, or printing state. Run splits the line into words and looks
 * the second word up as an object name with Find before it dispatches. A name that matches nothing
 * is reported, and no action happens. After an action, Run advances the engine by two frames so
 * that effects and a newly loaded scene are in place before the next line. The wait, show and look
 * commands skip that step. Describe and Look write readable state to the writer given to the
 * constructor.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A player's commands, one a line: each acts on the open scene as a touch, a key or the
/// passing of time would, and the frame it happens in is run.
/// </summary>
public class Commands
{
    /// <summary>
    /// Length of one frame in seconds. Run advances two of them, 1/15 s, after each action.
    /// </summary>
    public const float FrameTime = 1f / 30;
    readonly TextWriter output;

    public Commands(TextWriter output)
    {
        this.output = output;
    }

    /// <summary>The object so named, an active one first.</summary>
    public static GameObject Find(string name)
        => EngineHost.Objects.Where(o => o.name == name).OrderBy(o => o.activeInHierarchy ? 0 : 1).FirstOrDefault();

    /// <summary>
    /// An object counts as clickable only when it is active in the hierarchy and its Button is both
    /// enabled and interactable. Both click and Look use this test.
    /// </summary>
    static bool Clickable(GameObject o) => o.activeInHierarchy && o.GetComponent<Button>() is Button b && b.enabled && b.interactable;

    /// <summary>Runs one command; false once the player quits.</summary>
    public bool Run(string line)
    {
        // Empty entries are dropped, so "click   Play" and "click Play" give the same words.
        var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Blank lines and lines starting with # return at once, and no frame runs.
        if (words.Length == 0 || words[0].StartsWith("#")) return true;
        string arg = words.Length > 1 ? words[1] : "";
        GameObject target = words.Length > 1 ? Find(arg) : null;
        // Any second word is first looked up as an object name. key and wait take a key name or
        // seconds instead, so only they go on when nothing matches. A missing object is reported
        // and no frame runs.
        if (words.Length > 1 && target == null && words[0] != "key" && words[0] != "wait")
        {
            output.WriteLine("No object named " + arg);
            return true;
        }
        switch (words[0])
        {
            case "click":
                // Find may return a same-named object that can't be clicked, so the search is
                // repeated among clickable objects only. For example, a level card named Level3 is
                // found here even though a level model has the same name.
                var button = EngineHost.Objects.FirstOrDefault(o => o.name == arg && Clickable(o));
                if (button == null) output.WriteLine(arg + " can't be clicked now");
                else button.GetComponent<Button>().onClick.Invoke();
                break;
            case "down":
            case "up":
                var held = target.GetComponent<PressHandler>();
                if (held == null || !target.activeInHierarchy) output.WriteLine(arg + " can't be pressed now");
                else held.pressed(words[0] == "down");
                break;
            case "key":
                // The key name is matched ignoring case.
                EngineHost.HoldKey(Enum.Parse<KeyCode>(arg, true));
                break;
            case "wait":
                // Seconds use a dot as the decimal point in any culture. wait returns at once
                // because it has already run the engine for that long.
                EngineHost.Run(float.Parse(arg, CultureInfo.InvariantCulture));
                return true;
            case "goto":
                // The Player-tagged robot is moved if one is found, otherwise the Jet-tagged jet.
                var player = GameObject.FindWithTag("Player") ?? GameObject.FindWithTag("Jet");
                if (player == null) output.WriteLine("No robot is playing");
                else player.transform.position = target.transform.position;
                break;
            case "send":
                // In "send Target Method 2.5", the third word names the message and the optional
                // fourth is sent as a float. With no fourth word, null is sent.
                object number = words.Length > 3 ? float.Parse(words[3], CultureInfo.InvariantCulture) : null;
                target.SendMessage(words[2], number);
                break;
            case "show":
                output.WriteLine(Describe(target));
                // show and look only read state, so they return before the frame step.
                return true;
            case "look":
                Look();
                return true;
            case "watch":
                ConsoliAds.Instance.RewardedVideoWatched();
                break;
            case "quit":
                Application.Quit();
                // False tells the caller to stop reading lines.
                return false;
            default:
                output.WriteLine("Unknown command: " + words[0]);
                return true;
        }
        // The frame of the action, and the first frame of a scene that it loaded.
        EngineHost.Run(2 * FrameTime);
        return true;
    }

    /// <summary>
    /// Adds a part for each component present, for example "Robot0: active, at (0.0, 1.0, 0.0),
    /// turned (0.0, 90.0, 0.0)".
    /// </summary>
    public static string Describe(GameObject o)
    {
        string state = o.name + ": " + (o.activeInHierarchy ? "active" : "inactive");
        if (o.GetComponent<Text>() is Text text) state += ", text \"" + text.text + "\"";
        if (o.GetComponent<Image>() is Image image) state += ", fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture);
        if (o.GetComponent<AudioSource>() is AudioSource sound) state += sound.isPlaying ? ", sound playing" : ", sound silent";
        if (o.GetComponent<CharacterDamage>() is CharacterDamage character) state += ", hit points " + character.hitPoints;
        if (o.GetComponent<Animation>() is Animation animation)
            state += string.Concat(animation.Cast<AnimationState>().Where(s => animation.IsPlaying(s.name)).Select(s => ", playing " + s.name));
        if (o.GetComponent<Animator>() is Animator animator)
            state += ", animator " + (animator.runtimeAnimatorController?.name ?? "none")
                + string.Concat(animator.parameters.Where(p => animator.GetBool(p.name)).Select(p => ", " + p.name + " on"));
        // Only objects with no Text, Image or Button get a position and rotation. Positions use an
        // infinite wrap, which leaves them unchanged. Angles wrap at 360, so 359.96 rounds to
        // 360.0 and prints as 0.0. Adding 0.0 turns a negative zero into 0.0.
        if (o.GetComponent<Text>() == null && o.GetComponent<Image>() == null && o.GetComponent<Button>() == null)
            state += ", at " + Three(o.transform.position, double.PositiveInfinity) + ", turned " + Three(o.transform.eulerAngles, 360);
        return state;
    }

    /// <summary>A vector to one decimal; an angle of 360 is 0.</summary>
    static string Three(Vector3 v, double wrap)
        => "(" + string.Join(", ", new[] { v.x, v.y, v.z }.Select(n => (Math.Round(n, 1) % wrap + 0.0).ToString("0.0", CultureInfo.InvariantCulture))) + ")";

    /// <summary>The open screens and dialogues, then the buttons that can be clicked.</summary>
    void Look()
    {
        // A screen counts as open when it is active and is named MainMenu or Level, has a name
        // ending in Selection, Dialogue or Controls, or carries a LevelModel.
        var open = EngineHost.Objects.Where(o => o.activeInHierarchy && (o.name == "MainMenu" || o.name == "Level" || o.name.EndsWith("Selection")
            || o.name.EndsWith("Dialogue") || o.name.EndsWith("Controls") || o.GetComponent<LevelModel>() != null));
        output.WriteLine("Open: " + string.Join(", ", open.Select(o => o.name)));
        // Controls driven by down and up, such as FireButton, are listed as well.
        var buttons = EngineHost.Objects.Where(o => Clickable(o) || o.activeInHierarchy && o.GetComponent<PressHandler>() != null);
        // Distinct lists a name shared by several active panels, such as Restart or Home, only
        // once.
        output.WriteLine("Buttons: " + string.Join(", ", buttons.Select(o => o.name).Distinct()));
    }
}
