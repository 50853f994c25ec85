using UnityEngine;

public class GameLaunchInfo : MonoBehaviour
{
    /// <summary>
    ///  Launch Key
    /// </summary>
    public const string KEY_LAUNCH_TIME = "KEY_LAUNCH_TIME";
    
    /// <summary>
    /// Enter Main
    /// </summary>
    public const string KEY_ENTER_MAIN = "KEY_ENTER_MAIN";
    
    /// <summary>
    /// Enter Reborn
    /// </summary>
    public const string KEY_ENTER_REBORN = "KEY_ENTER_REBORN";

    void Start()
    {
        //最初进入游戏时的计数
        EncryptedPlayerPrefs.SetInt(KEY_LAUNCH_TIME, EncryptedPlayerPrefs.GetInt(KEY_LAUNCH_TIME) + 1);
    }
}
