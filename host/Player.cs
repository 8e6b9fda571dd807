// What the player does to the game: the host's commands, also used by the tests.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Player {
    /// <summary>
    /// Order matters: the engine is reset before prefs load, all scenes are registered before
    /// LoadScene looks one up by name, and one Step runs before Program reads the first command.
    /// </summary>
    public static void Start(string prefsFile, string scene) {
        Engine.Reset();
        PlayerPrefs.LoadFrom(prefsFile);
        Scenes.RegisterAll();
        Engine.LoadScene(scene);
        Engine.Step();
    }

    /// <summary>Runs one command line; returns an error message or null.</summary>
    public static string Command(string line) {
        // Splits on runs of spaces or tabs, so "  wait   2 " gives ["wait", "2"], and a blank line
        // gives no parts and is not an error.
        string[] p = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (p.Length == 0) return null;
        // A missing argument, as in "drag 1 2 3", fails on p[4] and comes back as "missing value";
        // a number that does not parse comes back as "bad number".
        try {
            switch (p[0]) {
                case "wait": Wait(F(p[1])); return null;
                case "click": return Click(string.Join(" ", p.Skip(1))) ? null : "no button " + string.Join(" ", p.Skip(1));
                case "drag": Drag(F(p[1]), F(p[2]), F(p[3]), F(p[4])); return null;
                case "tap": Tap(F(p[1]), F(p[2])); return null;
                case "pause": Engine.SendApplicationPause(true); return null;
                case "resume": Engine.SendApplicationPause(false); return null;
                case "screen": Console.Write(Screen()); return null;
                default: return "unknown command: " + p[0];
            }
        }
        catch (IndexOutOfRangeException) { return "missing value: " + line; }
        catch (FormatException) { return "bad number: " + line; }
    }

    /// <summary>
    /// Invariant culture, so "0.5" parses on any system locale while "0,5" throws FormatException.
    /// </summary>
    static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    public static void Wait(float seconds) { Engine.Run(seconds); }

    public static bool Click(string name) {
        // Only an active object with a UIButton and exactly this name counts, so buttons in hidden
        // windows can't be clicked; among duplicates the first in AllObjects order wins.
        GameObject go = Engine.AllObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy && g.GetComponent<UIButton>() != null);
        if (go == null) return false;
        go.GetComponent<UIButton>().OnClick();
        Engine.Step();
        return true;
    }

    public static void Drag(float x1, float y1, float x2, float y2) {
        const int frames = 12;
        // Example: "drag 0 0 12 0" sends Began at (0,0), then twelve Moved touches one unit apart,
        // each with delta (1,0), then Ended at (12,0), each on its own step.
        Vector2 from = new Vector2(x1, y1), last = from;
        Touches(TouchPhase.Began, from, Vector2.zero);
        for (int i = 1; i <= frames; i++) {
            Vector2 at = Vector2.Lerp(from, new Vector2(x2, y2), i / (float)frames);
            Touches(TouchPhase.Moved, at, at - last);
            last = at;
        }
        Touches(TouchPhase.Ended, last, Vector2.zero);
        Input.SetFrame();
        Engine.Step();
    }

    public static void Tap(float x, float y) {
        // Began and Ended go out at the same point on two separate steps, then a frame with no
        // touch.
        Touches(TouchPhase.Began, new Vector2(x, y), Vector2.zero);
        Touches(TouchPhase.Ended, new Vector2(x, y), Vector2.zero);
        Input.SetFrame();
        Engine.Step();
    }

    static void Touches(TouchPhase phase, Vector2 at, Vector2 delta) {
        Input.SetFrame(new Touch { fingerId = 0, position = at, deltaPosition = delta, phase = phase, tapCount = 1 });
        Engine.Step();
    }

    /// <summary>The scene name, then NAME: text for each active UILabel and TextMesh, and NAME @ X,Y (world position)
    /// for each active object tagged Player, Enemy or Beast.</summary>
    public static string Screen() {
        StringBuilder sb = new StringBuilder("scene: " + Engine.sceneName + "\n");
        foreach (GameObject go in Engine.AllObjects().Where(g => g.activeInHierarchy)) {
            UILabel label = go.GetComponent<UILabel>();
            // A UILabel counts only while enabled, but a TextMesh counts in any state, so an
            // object with both gives two lines.
            if (label != null && label.enabled) sb.Append(go.name + ": " + label.text + "\n");
            TextMesh mesh = go.GetComponent<TextMesh>();
            if (mesh != null) sb.Append(go.name + ": " + mesh.text + "\n");
            if (go.tag == "Player" || go.tag == "Enemy" || go.tag == "Beast") {
                Vector3 at = go.transform.position;
                // One decimal in invariant culture: a player at (0, -5) prints "Player @
                // 0.0,-5.0".
                sb.Append(go.name + " @ " + at.x.ToString("F1", CultureInfo.InvariantCulture) + "," + at.y.ToString("F1", CultureInfo.InvariantCulture) + "\n");
            }
        }
        return sb.ToString();
    }
}
