// The host's commands: taps on buttons, finger down and up on hold buttons, contacts between
// objects, waiting, and a look at the screen. Each command is followed by one frame without
// time, so the scene's answer (a load, Start, a popup's Awake) is in place before the next line.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Every typed line enters through Execute; holds outlives scene loads and is emptied only by Boot,
/// so entries for objects from earlier scenes stay in it until the next Boot.
/// </summary>
public static class Host
{
    // What the engine's event triggers hold: finger down and finger up of each hold button.
    static readonly Dictionary<GameObject, Action[]> holds = new Dictionary<GameObject, Action[]>();

    /// <summary>
    /// Starts afresh; with a save file, the values it holds are back before the first scene starts.
    /// </summary>
    public static void Boot(string saveFile = null)
    {
        Engine.Reset();
        PlayerPrefs.KeepIn(saveFile);
        // Hold buttons registered before this Boot belong to objects of the earlier run, so they
        // are dropped before the new scenes register theirs.
        holds.Clear();
        Scenes.Register();
        // Home can be loaded by name only after Scenes.Register has added its builder; the
        // zero-time Step then runs the new scene's first frame before Boot returns.
        Application.LoadLevel("Home");
        Engine.Step(0f);
    }

    /// <summary>
    /// Scenes.HoldButton calls this while a scene is built; index 0 is finger down and 1 is finger
    /// up, as Press reads them, and a second call for the same object replaces its pair.
    /// </summary>
    internal static void Hold(GameObject button, Action down, Action up)
    {
        holds[button] = new[] { down, up };
    }

    public static void Execute(string line)
    {
        // Runs of spaces give no empty words, so "  tap   Play " becomes "tap" and "Play"; a blank
        // line yields no words and returns before any frame is stepped.
        string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        string argument = words.Length > 1 ? words[1] : null;
        switch (words[0])
        {
            case "tap":
                Tap(Find(argument));
                break;
            case "press":
            case "release":
                // Both commands share one path; the bool chooses finger down for "press" and
                // finger up for "release".
                Press(Find(argument), words[0] == "press");
                break;
            case "touch":
            case "part":
                // Without a third word the second object is the one named "Player", so "touch
                // Goal" brings Goal and Player into contact.
                Contact(words[0], Find(argument), Find(words.Length > 2 ? words[2] : "Player"));
                break;
            case "wait":
                // The invariant culture reads "0.5" the same on every machine; "wait" with no
                // number passes null, which fails to parse and prints the hint.
                if (float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
                {
                    Engine.Run(seconds);
                }
                else
                {
                    Console.WriteLine("wait takes seconds");
                }
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("Unknown command: " + words[0]);
                break;
        }
        // This frame is stepped even after an unknown command or a failed lookup.
        Engine.Step(0f);
    }

    /// <summary>
    /// The first active object of the scene with that name.
    /// </summary>
    public static GameObject Find(string name)
    {
        // A linear scan in Engine.Objects order: with duplicate names the first active one wins,
        // and inactive objects, such as buttons on a closed popup, are never found.
        foreach (GameObject go in Engine.Objects)
        {
            if (go.name == name && go.activeInHierarchy)
            {
                return go;
            }
        }
        // A missing argument arrives as null and returns null with no message; every caller
        // accepts null.
        if (name != null)
        {
            Console.WriteLine("No active object named " + name);
        }
        return null;
    }

    static void Tap(GameObject go)
    {
        // A null object was already reported by Find; a button that is not interactable is ignored
        // without a message.
        Button button = go == null ? null : go.GetComponent<Button>();
        if (go != null && button == null)
        {
            Console.WriteLine(go.name + " is not a button");
        }
        else if (button != null && button.interactable)
        {
            button.onClick.Invoke();
        }
    }

    static void Press(GameObject go, bool down)
    {
        if (go != null && holds.TryGetValue(go, out Action[] actions))
        {
            actions[down ? 0 : 1]();
        }
        else if (go != null)
        {
            Console.WriteLine(go.name + " is not a hold button");
        }
    }

    static void Contact(string command, GameObject a, GameObject b)
    {
        // Either object missing was already reported by Find.
        if (a == null || b == null)
        {
            return;
        }
        bool done = command == "touch" ? Engine.Touch(a, b) : Engine.Part(a, b);
        if (!done)
        {
            Console.WriteLine(command == "touch" ? "No contact: both need an enabled collider" : "Not in contact");
        }
    }

    static void Show()
    {
        Console.WriteLine("Scene " + SceneManager.GetActiveScene().name);
        foreach (GameObject go in Engine.Objects)
        {
            // Only root objects named Canvas are walked, and ShowTree begins at their children, so
            // the Canvas line itself is not printed.
            if (go.name == "Canvas" && go.transform.parent == null)
            {
                ShowTree(go.transform, "  ");
            }
        }
        // The level line appears only while a GamePlay instance exists.
        if (GamePlay.instance != null)
        {
            GamePlay game = GamePlay.instance;
            Console.WriteLine("Level " + GameManager.instance.currentLevel + " score " + game.score + " time " + game.time + " coins " + game.coin + " state " + game.gameState);
        }
    }

    static void ShowTree(Transform t, string indent)
    {
        for (int i = 0; i < t.childCount; i++)
        {
            GameObject go = t.GetChild(i).gameObject;
            // Skipping an inactive object also skips its whole subtree, so a closed popup and its
            // buttons are left out.
            if (!go.activeSelf)
            {
                continue;
            }
            string line = indent + go.name;
            Text text = go.GetComponent<Text>();
            Button button = go.GetComponent<Button>();
            if (text != null)
            {
                line += ": " + text.text;
            }
            if (button != null)
            {
                line += button.interactable ? " [tap]" : " [locked]";
            }
            if (holds.ContainsKey(go))
            {
                line += " [press]";
            }
            Console.WriteLine(line);
            // Each level of depth adds two spaces, so a button inside a popup prints four spaces
            // in.
            ShowTree(go.transform, indent + "  ");
        }
    }
}
