// Stand-in for Unity's Time, Input, Screen, Application, PlayerPrefs, SystemInfo and their enums.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class Time
    {
        internal static float s_Time, s_Delta, s_Unscaled, s_UnscaledDelta, s_FixedTime, s_LevelLoad;
        internal static bool s_InFixed;
        static int s_Frame;
        static float s_Scale = 1f, s_Fixed = 0.02f, s_Max = 1f / 3f;
        public static float time { get { return s_InFixed ? s_FixedTime : s_Time; } }
        public static float deltaTime { get { return s_InFixed ? s_Fixed : s_Delta; } }
        public static float unscaledTime { get { return s_Unscaled; } }
        public static float unscaledDeltaTime { get { return s_UnscaledDelta; } }
        public static float fixedDeltaTime { get { return s_Fixed; } set { s_Fixed = Math.Max(0.0001f, value); } }
        public static float timeScale { get { return s_Scale; } set { s_Scale = Math.Max(0f, value); } }
        public static float timeSinceLevelLoad { get { return s_Time - s_LevelLoad; } }
        public static int frameCount { get { return s_Frame; } }

        internal static void BeginFrame(float dt)
        {
            dt = Math.Max(0f, Math.Min(dt, s_Max));
            s_UnscaledDelta = dt; s_Unscaled += dt; s_Delta = dt * s_Scale; s_Time += s_Delta; s_Frame++;
        }
        internal static void LevelLoaded() { s_LevelLoad = s_Time; }
        internal static void ResetClock() { s_Time = s_Delta = s_Unscaled = s_UnscaledDelta = s_FixedTime = s_LevelLoad = 0; s_Frame = 0; s_Scale = 1; s_Fixed = 0.02f; s_Max = 1f / 3f; s_InFixed = false; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>(), s_Down = new HashSet<KeyCode>(), s_Up = new HashSet<KeyCode>(), s_Tapped = new HashSet<KeyCode>();
        static readonly bool[] s_MHeld = new bool[7], s_MDown = new bool[7], s_MUp = new bool[7];
        static Vector3 s_Mouse;
        static List<Touch> s_Touches = new List<Touch>();
        static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();
        static string s_String = "";

        public static Vector3 mousePosition { get { return s_Mouse; } }
        public static Vector2 mouseScrollDelta { get; private set; }
        public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
        public static bool GetMouseButton(int button) { return button >= 0 && button < 7 && s_MHeld[button]; }
        public static bool GetMouseButtonDown(int button) { return button >= 0 && button < 7 && s_MDown[button]; }
        public static bool GetMouseButtonUp(int button) { return button >= 0 && button < 7 && s_MUp[button]; }

        // ---- stand-in only: the host and the tests set the input; edges ("down"/"up") last one frame (cleared after Engine.Tick).
        /// <summary>Stand-in only: key pressed this frame and released on the next (GetKeyDown now).</summary>
        public static void SetKeyDown(KeyCode key) { s_Down.Add(key); s_Held.Add(key); s_Tapped.Add(key); }
        /// <summary>Stand-in only: the pointer's screen position (pixels, origin bottom-left).</summary>
        public static void SetMousePosition(Vector3 position) { s_Mouse = position; }
        /// <summary>Stand-in only: presses a mouse button (held until SetMouseButtonUp).</summary>
        public static void SetMouseButtonDown(int button) { if (!s_MHeld[button]) { s_MHeld[button] = true; s_MDown[button] = true; } }
        /// <summary>Stand-in only: releases a mouse button.</summary>
        public static void SetMouseButtonUp(int button) { if (s_MHeld[button]) { s_MHeld[button] = false; s_MUp[button] = true; } }
        /// <summary>Stand-in only: the touches of the coming frame (Began/Moved become Stationary, Ended/Canceled vanish after it).</summary>
        public static void SetTouches(params Touch[] touches) { s_Touches = new List<Touch>(touches); }

        internal static void EndFrame()
        {
            s_Down.Clear(); s_Up.Clear();
            foreach (var k in s_Tapped) { s_Held.Remove(k); s_Up.Add(k); }
            s_Tapped.Clear();
            for (int i = 0; i < 7; i++) { s_MDown[i] = false; s_MUp[i] = false; }
            s_String = ""; mouseScrollDelta = Vector2.zero;
            var next = new List<Touch>();
            foreach (var t in s_Touches)
            {
                if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) continue;
                var n = t; n.phase = TouchPhase.Stationary; n.deltaPosition = Vector2.zero; next.Add(n);
            }
            s_Touches = next;
        }
        internal static void ResetAll()
        {
            s_Held.Clear(); s_Down.Clear(); s_Up.Clear(); s_Tapped.Clear(); s_Axes.Clear(); s_Touches.Clear();
            for (int i = 0; i < 7; i++) s_MHeld[i] = s_MDown[i] = s_MUp[i] = false;
            s_Mouse = Vector3.zero; s_String = "";
        }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32, Exclaim = 33, DoubleQuote = 34, Hash = 35, Dollar = 36,
        Ampersand = 38, Quote = 39, LeftParen = 40, RightParen = 41, Asterisk = 42, Plus = 43, Comma = 44, Minus = 45, Period = 46, Slash = 47,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        Colon = 58, Semicolon = 59, Less = 60, Equals = 61, Greater = 62, Question = 63, At = 64, LeftBracket = 91, Backslash = 92, RightBracket = 93, Caret = 94, Underscore = 95, BackQuote = 96,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127, Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
        KeypadPeriod = 266, KeypadDivide, KeypadMultiply, KeypadMinus, KeypadPlus, KeypadEnter, KeypadEquals,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Insert = 277, Home = 278, End = 279, PageUp = 280, PageDown = 281,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, F13, F14, F15,
        Numlock = 300, CapsLock = 301, ScrollLock = 302, RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306, RightAlt = 307, LeftAlt = 308,
        RightCommand = 309, RightApple = 309, LeftCommand = 310, LeftApple = 310, LeftWindows = 311, RightWindows = 312, AltGr = 313, Help = 315, Print = 316, SysReq = 317, Break = 318, Menu = 319,
        Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6, JoystickButton0 = 330, JoystickButton1, JoystickButton2, JoystickButton3
    }

    public static class Screen
    {
        static int s_W = 720, s_H = 1280;
        public static int width { get { return s_W; } }
        public static int height { get { return s_H; } }
        public static bool fullScreen { get; set; }
        public static void SetResolution(int width, int height, bool fullscreen) { s_W = width; s_H = height; fullScreen = fullscreen; }
        internal static void ResetState() { s_W = 720; s_H = 1280; }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0, WindowsEditor = 7,
        LinuxPlayer = 13
    }
    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork = 2 }

    public static class Application
    {
        static string s_DataPath;
        /// <summary>
        /// Unity fixes this path by where the project or player lives. Here it comes from the
        /// GAME_ASSETS environment variable, else the nearest folder named Assets at or above the
        /// working directory, then at or above the app's base directory, else an Assets path under
        /// the working directory. The result is cached until ResetState.
        /// </summary>
        public static string dataPath
        {
            get
            {
                if (s_DataPath != null) return s_DataPath;
                var env = Environment.GetEnvironmentVariable("GAME_ASSETS");
                if (!string.IsNullOrEmpty(env)) return s_DataPath = Path.GetFullPath(env);
                foreach (var start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
                    for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
                    {
                        var a = Path.Combine(d.FullName, "Assets");
                        if (Directory.Exists(a)) return s_DataPath = a;
                    }
                return s_DataPath = Path.Combine(Directory.GetCurrentDirectory(), "Assets");
            }
        }
        public static string persistentDataPath
        {
            // Unity picks this path per platform; here it is GAME_DATA_DIR when that is set, else
            // a folder under the local application data folder, and each read creates the folder
            // if it is absent.
            get
            {
                var env = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                var p = !string.IsNullOrEmpty(env) ? Path.GetFullPath(env) : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PleasantGoatRunner");
                Directory.CreateDirectory(p);
                return p;
            }
        }
        /// <summary>
        /// Always reports LinuxPlayer whatever the host system is, where Unity reports the platform
        /// actually running.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static int targetFrameRate { get; set; } = -1;
        public static NetworkReachability internetReachability
        {
            // Unity checks the device's network; here reachability only reflects whether the
            // GAME_SERVER environment variable is set and non-empty.
            get { return string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAME_SERVER")) ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork; }
        }
        public static void Quit() { Engine.Quit(); }
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get; internal set; } = "";
        public static void LoadLevel(string name) { Engine.LoadLevel(name, null); }
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        internal static void RaiseLog(string condition, string stack, LogType type) { var h = logMessageReceived; if (h != null) h(condition, stack, type); }
        internal static void ResetState() { s_DataPath = null; loadedLevel = 0; loadedLevelName = ""; }
    }

    // Keys and values live in <persistentDataPath>/playerprefs.txt, one "kind key value" a line (escaped), written on every change.
    public static class PlayerPrefs
    {
        static Dictionary<string, object> s_Values;
        static string s_File;
        static Dictionary<string, object> Values
        {
            get
            {
                var file = Path.Combine(Application.persistentDataPath, "playerprefs.txt");
                if (s_Values != null && s_File == file) return s_Values;
                s_File = file; s_Values = new Dictionary<string, object>();
                if (File.Exists(file))
                    foreach (var line in File.ReadAllLines(file, Encoding.UTF8))
                    {
                        var p = line.Split('\t');
                        if (p.Length != 3) continue;
                        string k = Unescape(p[1]), v = Unescape(p[2]);
                        if (p[0] == "i") s_Values[k] = int.Parse(v, System.Globalization.CultureInfo.InvariantCulture);
                        else if (p[0] == "f") s_Values[k] = float.Parse(v, System.Globalization.CultureInfo.InvariantCulture);
                        else s_Values[k] = v;
                    }
                return s_Values;
            }
        }
        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
                char c = s[++i]; sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return sb.ToString();
        }
        static void Write()
        {
            var sb = new StringBuilder();
            foreach (var kv in s_Values)
            {
                string kind = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                string v = kv.Value is float ? ((float)kv.Value).ToString("R", System.Globalization.CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, System.Globalization.CultureInfo.InvariantCulture);
                sb.Append(kind).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(v)).Append('\n');
            }
            File.WriteAllText(s_File, sb.ToString(), Encoding.UTF8);
        }
        /// <summary>
        /// Unity keeps changes in memory until Save or a normal quit, while here each Set rewrites
        /// the whole file at once.
        /// </summary>
        static void Set(string key, object value) { Values[key] = value; Write(); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { object v; return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { object v; return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { if (Values.Remove(key)) Write(); }
        public static void Save() { Values.GetHashCode(); if (s_Values != null) Write(); }
        internal static void ClearCache() { s_Values = null; s_File = null; }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get
            {
                using (var sha = System.Security.Cryptography.SHA1.Create())
                {
                    var h = sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
                    var sb = new StringBuilder(); foreach (var b in h) sb.Append(b.ToString("x2")); return sb.ToString();
                }
            }
        }
    }



    public struct LayerMask
    {
        int m_Mask;
        static readonly List<string> s_Names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };
        public static implicit operator LayerMask(int intVal) { LayerMask m; m.m_Mask = intVal; return m; }
        // Layers beyond Unity's built-in ones get the next free user slot (8..31) the first time their name is asked for.
        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName)) return -1;
            int i = s_Names.IndexOf(layerName);
            if (i >= 0) return i;
            // Unity gives -1 for any name not defined in the project's layer settings; here an
            // unknown name takes the next slot, starting at 8, and only gets -1 once 32 names
            // exist.
            if (s_Names.Count >= 32) return -1;
            s_Names.Add(layerName); return s_Names.Count - 1;
        }
        public static int GetMask(params string[] layerNames) { int m = 0; foreach (var n in layerNames) { int l = NameToLayer(n); if (l >= 0) m |= 1 << l; } return m; }
    }
}
