// Stand-in for Unity's Debug (stderr plus an in-memory log the host drains), Gizmos, GUI and GUILayout (nothing is drawn).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum LogType { Error = 0, Warning = 2, Log = 3, Exception = 4 }

    public static class Debug
    {
        static readonly List<string> s_Log = new List<string>();
        static readonly object s_Lock = new object();
        /// <summary>Stand-in only: when false, messages are kept for TakeLog but not written to stderr.</summary>
        public static bool writeToStderr = Environment.GetEnvironmentVariable("GAME_QUIET") != "1";

        static void Write(LogType type, object message, string stack = "")
        {
            string text = message == null ? "Null" : message.ToString();
            string line = type == LogType.Log ? text : type + ": " + text;
            lock (s_Lock) s_Log.Add(line);
            if (writeToStderr) Console.Error.WriteLine(line);
            Application.RaiseLog(text, stack, type);
        }
        /// <summary>Stand-in only: everything logged since the last call (Log lines as written, others prefixed "Warning: ", "Error: ", "Exception: ").</summary>
        public static string[] TakeLog() { lock (s_Lock) { var a = s_Log.ToArray(); s_Log.Clear(); return a; } }

        public static void Log(object message) { Write(LogType.Log, message); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception, exception == null ? "" : exception.StackTrace); }
        public static void DrawLine(Vector3 start, Vector3 end) { }
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static void DrawSphere(Vector3 center, float radius) { }
    }


    // OnGUI is never called by the stand-in (nothing is drawn); GUILayout only answers when called.
    public sealed class GUILayoutOption { }
    public static class GUILayout
    {
        public static bool Button(string text, params GUILayoutOption[] options) { return false; }
    }


}
