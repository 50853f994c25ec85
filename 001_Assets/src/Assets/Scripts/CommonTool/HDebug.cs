using UnityEngine;

/// <summary>
/// The game's debug log: hands the message on to Unity's log.
/// </summary>
public class HDebug
{
    public static void Log(object message)
    {
        Debug.Log(message);
    }
}
