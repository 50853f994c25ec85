// The start: plays Unity's part. Reads the settings, starts the stand-in game server unless GAME_SERVER is set
// (and the stand-in PK socket server unless GAME_PK_SERVER is set) and prints the address of each it started,
// loads PlayScene through the Unity stand-in, then runs frames and takes typed commands, one a line:
//   wait <seconds> | click <object path> | swipe left|right|up|down | tap | doubletap | key <KeyCode> | type <object path> <text>
//   show | log | quit
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    // the game asks for 60 frames a second (InGameScript.Start: Application.targetFrameRate = 60)
    const float Step = 1f / 60f;

    /// <summary>
    /// Fills in each setting the environment leaves empty, runs the scene for half a second, then
    /// reads commands until input ends, a quit command is given or the game asks to quit, and
    /// finally calls Stop on both servers.
    /// </summary>
    public static int Main(string[] args)
    {
        Console.OutputEncoding = Encoding.UTF8;
        // An unset or empty GAME_DATA_DIR becomes the absolute path of a save folder under the
        // current working directory.
        if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAME_DATA_DIR")))
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", System.IO.Path.GetFullPath("save"));
        if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAME_SERVER")))
        {
            // The string GameServer.Start returns is stored as GAME_SERVER before the scene loads,
            // so code that reads the variable later finds it set.
            Environment.SetEnvironmentVariable("GAME_SERVER", GameServer.Start());
            Console.WriteLine("GAME_SERVER=" + Environment.GetEnvironmentVariable("GAME_SERVER"));
        }
        if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAME_PK_SERVER")))
        {
            Environment.SetEnvironmentVariable("GAME_PK_SERVER", PKServer.Start());
            Console.WriteLine("GAME_PK_SERVER=" + Environment.GetEnvironmentVariable("GAME_PK_SERVER"));
        }

        Engine.LoadScene("PlayScene");
        Engine.Run(0.5f, Step);
        Console.WriteLine("PlayScene loaded; commands: wait, click, swipe, tap, doubletap, key, type, show, log, quit");

        string line;
        // ReadLine runs before QuitRequested is checked, so after the game asks to quit, one more
        // line is read and then dropped.
        while ((line = Console.ReadLine()) != null && !Engine.QuitRequested)
        {
            line = line.Trim();
            // Blank lines and lines starting with # are skipped, so a command script can hold
            // comment lines.
            if (line.Length == 0 || line.StartsWith("#")) continue;
            // Splits on the first space only: "type Panel/Name hello world" gives the command
            // "type" and the argument "Panel/Name hello world".
            string[] parts = line.Split(new[] { ' ' }, 2);
            string arg = parts.Length > 1 ? parts[1].Trim() : "";
            // A failing command, such as an unparsable number or an unknown key name, prints its
            // message and the loop goes on.
            try
            {
                if (!Run(parts[0], arg)) break;
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
        }
        GameServer.Stop();
        PKServer.Stop();
        return 0;
    }

    static bool Run(string command, string arg)
    {
        switch (command)
        {
            case "wait":
                // The invariant culture makes "0.5" mean half a second whatever the machine's
                // locale is.
                Engine.Run(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture), Step);
                return true;
            case "click":
                GameObject target = Resolve(arg);
                Console.WriteLine(target == null ? "no active object " + arg : Engine.Click(target) ? "clicked " + arg : "nothing handles a click on " + arg);
                Engine.Tick(Step);
                return true;
            case "swipe":
                Vector2 centre = new Vector2(Screen.width / 2f, Screen.height / 2f);
                Vector2 way = arg == "left" ? Vector2.left : arg == "right" ? Vector2.right : arg == "up" ? Vector2.up : arg == "down" ? Vector2.down : Vector2.zero;
                if (way == Vector2.zero) { Console.WriteLine("swipe left|right|up|down"); return true; }
                // Starts at the screen centre and moves a quarter of the screen height whatever
                // the width: on a 1080-pixel-high screen, swipe up goes 270 pixels up.
                Engine.Swipe(centre, centre + way * (Screen.height / 4f));
                return true;
            case "tap":
            case "doubletap":
                Vector2 point = new Vector2(Screen.width / 2f, Screen.height / 2f);
                Engine.Tap(point);
                // doubletap calls Tap twice at the same point, with no Tick between the two calls.
                if (command == "doubletap") Engine.Tap(point);
                return true;
            case "key":
                // Names match case-insensitively, so "space" selects KeyCode.Space; an unknown
                // name throws, and Main prints the message.
                Input.SetKeyDown((KeyCode)Enum.Parse(typeof(KeyCode), arg, true));
                Engine.Tick(Step);
                return true;
            case "type":
                // The path ends at the first space and the rest, spaces included, is the text;
                // with no text, an empty string is typed.
                string[] pathAndText = arg.Split(new[] { ' ' }, 2);
                GameObject field = Resolve(pathAndText[0]);
                Console.WriteLine(Engine.Type(field, pathAndText.Length > 1 ? pathAndText[1] : "") ? "typed" : "no input field at " + pathAndText[0]);
                Engine.Tick(Step);
                return true;
            case "show":
                foreach (GameObject root in Engine.Roots())
                    if (root.activeInHierarchy && root.GetComponent<Canvas>() != null) Show(root.transform, 0);
                return true;
            case "log":
                foreach (string message in Debug.TakeLog()) Console.WriteLine(message);
                return true;
            case "quit":
                return false;
            default:
                Console.WriteLine("unknown command " + command);
                return true;
        }
    }

    /// <summary>An active object by its path from a root ("UI_Main/MainMenuView/StartBtn"), or by the end of its path;
    /// "path#2" is the second active object that matches (rows copied from one prefab share a name).</summary>
    static GameObject Resolve(string path)
    {
        int nth = 1;
        int hash = path.LastIndexOf('#');
        // TryParse sets nth to 0 when the part after # is not a number, so the else restores 1 and
        // the path keeps its #; a # at the very start is never read as a count.
        if (hash > 0 && int.TryParse(path.Substring(hash + 1), out nth)) path = path.Substring(0, hash);
        else nth = 1;
        return Engine.FindActive(path, nth);
    }

    /// <summary>
    /// Prints t and its children one per line, indented two spaces per depth; an inactive object is
    /// skipped together with its whole subtree.
    /// </summary>
    static void Show(Transform t, int depth)
    {
        if (!t.gameObject.activeInHierarchy) return;
        var line = new StringBuilder(new string(' ', depth * 2)).Append(t.name);
        Text text = t.GetComponent<Text>();
        // Newlines are escaped so each object stays on one printed line.
        if (text != null && !string.IsNullOrEmpty(text.text)) line.Append(" \"").Append(text.text.Replace("\n", "\\n")).Append('"');
        InputField input = t.GetComponent<InputField>();
        if (input != null) line.Append(" [input \"").Append(input.text).Append("\"]");
        if (t.GetComponent<Button>() != null) line.Append(" [button]");
        Toggle toggle = t.GetComponent<Toggle>();
        if (toggle != null) line.Append(toggle.isOn ? " [on]" : " [off]");
        Slider slider = t.GetComponent<Slider>();
        // The value times 100, cut to an integer: 0.756 prints [75%].
        if (slider != null) line.Append(" [").Append((int)(slider.value * 100)).Append("%]");
        Console.WriteLine(line.ToString());
        for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), depth + 1);
    }
}
