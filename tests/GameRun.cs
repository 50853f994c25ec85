using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the host does: a fresh data folder, the stand-in servers, PlayScene, loading, then the main menu.
/// </summary>
public static class GameRun
{
    /// <summary>
    /// One frame at 60 frames a second of game time; Until counts time in these steps, so its 30 s
    /// is about 1800 frames.
    /// </summary>
    public const float Step = 1f / 60f;

    /// <summary>Loads PlayScene with a fresh data folder (or the given one) and waits until loading completes.</summary>
    public static void Load(string dataDir = null)
    {
        // Each load gets its own data folder unless one is passed, so no test sees another's save;
        // passing the same folder again reloads that save.
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", dataDir ?? NewDataDir());
        if (GameServer.BaseUrl == null) GameServer.Start();
        Environment.SetEnvironmentVariable("GAME_SERVER", GameServer.BaseUrl);
        if (PKServer.Address == null) Environment.SetEnvironmentVariable("GAME_PK_SERVER", PKServer.Start());
        Environment.SetEnvironmentVariable("GAME_QUIET", "1");
        Debug.writeToStderr = false;
        Engine.Reset();
        // a new start of the program: the game's event bus, its HeroLoader tables and open-view list begin empty
        typeof(GlobalEvent).GetField("_inst", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new GlobalEvent());
        foreach (FieldInfo table in typeof(HeroLoader).GetFields(BindingFlags.Public | BindingFlags.Static))
            if (table.GetValue(null) is System.Collections.IList) ((System.Collections.IList)table.GetValue(null)).Clear();
        ((System.Collections.IList)typeof(BaseView).GetField("showViews", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
        Engine.LoadScene("PlayScene");
        // Loading counts as done when EnterMenuBtn is active.
        Until(() => Find("EnterMenuBtn") != null, 30);
    }

    /// <summary>Loads PlayScene and enters the main menu.</summary>
    public static void EnterMenu(string dataDir = null)
    {
        Load(dataDir);
        Click("EnterMenuBtn");
        Engine.Run(2, Step);
    }

    public static string NewDataDir()
    {
        string dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    /// <summary>Runs frames until the condition holds; fails after the given seconds of game time.</summary>
    public static void Until(Func<bool> condition, float seconds)
    {
        // The condition is checked before each frame, so one that already holds runs no frame at
        // all.
        for (float t = 0; !condition(); t += Step)
        {
            // The message carries the game's log so far, to show why loading or a run got stuck.
            if (t > seconds) throw new TimeoutException("condition not met in " + seconds + " s; log: " + string.Join("\n", Debug.TakeLog()));
            Engine.Tick(Step);
        }
    }

    /// <summary>An active object by the end of its path, as the host's commands find it.</summary>
    public static GameObject Find(string path)
    {
        return Engine.FindActive(path);
    }

    public static void Click(string path)
    {
        GameObject target = Find(path);
        // Engine.Click returning false means nothing took the click. One frame then runs so the
        // click's effects can show.
        if (target == null || !Engine.Click(target)) throw new InvalidOperationException("cannot click " + path);
        Engine.Tick(Step);
    }

    public static string TextOf(string path)
    {
        // Throws NullReferenceException if nothing active ends with this path.
        return Find(path).GetComponent<Text>().text;
    }
}
