// Does the engine's part of starting the game: registers the scenes, loads StartScene, then turns
// each typed command into taps, keys and frames until the input ends or the game quits.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Start()
    {
        Scenes.Register();
        Engine.Start("StartScene");
    }

    static void Main()
    {
        Start();
        string line;
        // The quit check comes before ReadLine, so no further line is read once a quit has been
        // asked for; a null line means the input has ended.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
            Execute(line);
    }

    public static void Execute(string line)
    {
        // Runs of spaces give no empty words, so "tap  10  20" splits into three words, and a line
        // of only spaces is ignored.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        // Rejoins the words after the command with single spaces, so an object name made of
        // several words comes through whole: "tap Start Button" gives "Start Button".
        string rest = string.Join(" ", words.Skip(1));
        switch (words[0])
        {
            case "tap":
                // A tap is a press and then a release at the same point, each in its own frame, so
                // a tap runs two frames.
                if (!Point(words, rest, out var p)) return;
                Mouse(p, true);
                Mouse(p, false);
                break;
            case "press":
            case "release":
                if (Point(words, rest, out p)) Mouse(p, words[0] == "press");
                break;
            case "wait":
                // Engine.Run rounds the seconds to 0.02 s frames: "wait 1" runs 50 frames, and
                // anything under 0.01 s runs none.
                if (Number(rest, out var seconds)) Engine.Run(seconds);
                break;
            case "move":
                if (Number(rest, out var axis)) Engine.HoldAxis(axis);
                break;
            case "jump":
                // A jump, like a key, is set and then one frame is run so the scripts see it.
                Engine.PressJump();
                Engine.Frame();
                break;
            case "key":
                // KeyCode.None is refused along with text that does not parse; Enum.TryParse also
                // takes numeric text.
                if (!Enum.TryParse<KeyCode>(rest, out var key) || key == KeyCode.None) { Error("no key " + rest); return; }
                Engine.PressKey(key);
                Engine.Frame();
                break;
            case "show":
                Show();
                break;
            default:
                Error("unknown command " + words[0]);
                break;
        }
    }

    /// <summary>
    /// The pointer moves before the press or release, so the scripts see the button change at the
    /// new point in the same frame.
    /// </summary>
    static void Mouse(Vector2 p, bool down)
    {
        Engine.SetMouse(p.x, p.y);
        if (down) Engine.Press(); else Engine.Release();
        Engine.Frame();
    }

    // A screen point "X Y", or the screen point over the object named NAME.
    static bool Point(string[] words, string rest, out Vector2 p)
    {
        p = Vector2.zero;
        // Only exactly two numbers make a screen point; their parse errors stay silent because the
        // words may be an object name instead, such as "Level 2", which then goes to Find.
        if (words.Length == 3 && Number(words[1], out var x, false) && Number(words[2], out var y, false))
        {
            p = new Vector2(x, y);
            return true;
        }
        var go = Engine.Find(rest);
        // WorldToScreen reads Camera.main, so a name can only be turned into a point while an
        // active main camera exists.
        if (go == null || Camera.main == null) { Error("no object " + rest); return false; }
        // The object's z is dropped: at (100, 50) with the camera at the origin it gives the
        // screen point (740, 410).
        p = Engine.WorldToScreen(go.transform.position);
        return true;
    }

    static bool Number(string s, out float value, bool report = true)
    {
        if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out value)) return true;
        if (report) Error("not a number: " + s);
        return false;
    }

    static void Error(string message) => Engine.Out.WriteLine("error: " + message);

    // The loaded scenes, then each active object that shows something.
    static void Show()
    {
        Engine.Out.WriteLine("scenes: " + string.Join(", ", Engine.Scenes));
        foreach (var go in Engine.Objects)
        {
            var parts = new System.Collections.Generic.List<string>();
            var r = go.GetComponent<SpriteRenderer>();
            // A fully transparent sprite renderer is left out; one with no sprite is shown as
            // "none".
            if (r != null && r.color.a > 0) parts.Add("sprite " + (r.sprite ? r.sprite.name : "none"));
            var t = go.GetComponent<Text>();
            if (t != null && t.text != "") parts.Add("text \"" + t.text + "\"");
            // Boxes are those drawn in OnGUI during the last frame, since each frame clears them
            // before OnGUI runs.
            var box = GUI.BoxOf(go);
            if (box != null) parts.Add("box \"" + box + "\"");
            var a = go.GetComponent<AudioSource>();
            // The invariant culture keeps the volume printed as 0.5 whatever the machine's number
            // format.
            if (a != null && a.isPlaying && a.clip != null) parts.Add("playing, volume " + a.volume.ToString(CultureInfo.InvariantCulture));
            if (parts.Count > 0) Engine.Out.WriteLine("  " + go.name + ": " + string.Join(", ", parts));
        }
    }
}
