using UnityEngine;

/// <summary>
/// Hooks on the run's task events once the game has loaded: keeps from them how often the player has
/// called the pet (the whistle: double click or the pet button), so the HUD can remind a new player to double click,
/// and hands the 羊牌 picked up to the daily task (TaskController).
/// </summary>
public class SetTaskDelegateUtil
{
    private const string UseShaoziCountKey = "UseShaoziCount";
    /// <summary>
    /// Below this many calls the player still gets the double-click reminder.
    /// </summary>
    private const int NoticeDoubleTimes = 3;

    private static SetTaskDelegateUtil instance = null;

    private lanrivio.PlayerSession hookedSession = null;

    public static SetTaskDelegateUtil getInstance()
    {
        if (instance == null)
        {
            instance = new SetTaskDelegateUtil();
        }
        return instance;
    }

    /// <summary>
    /// Run when the local data has loaded (LoadingController).
    /// </summary>
    public void OnLoadOverDo()
    {
        lanrivio.PlayerSession session = lanrivio.PlayerSession.GetInstance();
        if (session == null || session == hookedSession)
        {
            return;
        }
        session.RefreshTask += OnTaskCount;
        hookedSession = session;
    }

    private void OnTaskCount(lanrivio.TaskType type, int count)
    {
        if (type == lanrivio.TaskType.TASK_UsePetTimes && count > 0)
        {
            PlayerPrefs.SetInt(UseShaoziCountKey, PlayerPrefs.GetInt(UseShaoziCountKey, 0) + count);
        }
        else if (type == lanrivio.TaskType.TASK_YangPaiCount && count > 0)
        {
            // the daily task (TaskModel.dailyTask: 羊牌 picked up in runs)
            Facade.getInstance().GetModule<TaskController>().AddTaskEvent((int)TaskEnum.TypeTwo.GetYP, (int)TaskEnum.TypeThree.NONE, count);
        }
    }

    /// <summary>
    /// The player has never called the pet.
    /// </summary>
    public static bool IsNeverUseShaozi()
    {
        return PlayerPrefs.GetInt(UseShaoziCountKey, 0) <= 0;
    }

    /// <summary>
    /// The player has called the pet only a few times: still remind of the double click.
    /// </summary>
    public static bool IsNeedNoticeDouble()
    {
        return PlayerPrefs.GetInt(UseShaoziCountKey, 0) < NoticeDoubleTimes;
    }
}
