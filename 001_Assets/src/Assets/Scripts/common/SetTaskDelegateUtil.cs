using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hooks on the run's task events once the game has loaded: keeps from them how often the player has
/// called the pet (the whistle: double click or the pet button), so the HUD can remind a new player to double click,
/// hands the 羊牌 picked up to the daily task, and sums a run's events for the growth tasks (TaskController).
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

    /// <summary>
    /// type_Two and type_Three of the growth tasks (Data/TaskGroth) for each event of a run.
    /// </summary>
    private static readonly Dictionary<lanrivio.TaskType, int[]> GrowthTaskTypes = new Dictionary<lanrivio.TaskType, int[]>
    {
        { lanrivio.TaskType.TASK_CiTieTimes, new[] { (int)TaskEnum.TypeTwo.GetItem, (int)TaskEnum.TypeThree.Item_CiTie } },
        { lanrivio.TaskType.TASK_HuDunTimes, new[] { (int)TaskEnum.TypeTwo.GetItem, (int)TaskEnum.TypeThree.Item_HuDun } },
        { lanrivio.TaskType.TASK_ShanDianTimes, new[] { (int)TaskEnum.TypeTwo.GetItem, (int)TaskEnum.TypeThree.Item_TJMS } },
        { lanrivio.TaskType.TASK_WuDiTimes, new[] { (int)TaskEnum.TypeTwo.GetItem, (int)TaskEnum.TypeThree.Item_WuDi } },
        { lanrivio.TaskType.TASK_JumpTimes, new[] { (int)TaskEnum.TypeTwo.Jump, (int)TaskEnum.TypeThree.NONE } },
        { lanrivio.TaskType.TASK_RollTimes, new[] { (int)TaskEnum.TypeTwo.Roll, (int)TaskEnum.TypeThree.NONE } },
        { lanrivio.TaskType.TASK_UsePetTimes, new[] { (int)TaskEnum.TypeTwo.CallFriend, (int)TaskEnum.TypeThree.NONE } },
        { lanrivio.TaskType.TASK_FuBenEnterTimes, new[] { (int)TaskEnum.TypeTwo.InLevelMode, (int)TaskEnum.TypeThree.NONE } },
        { lanrivio.TaskType.TASK_EnterSpaceTimes, new[] { (int)TaskEnum.TypeTwo.InXuKong, (int)TaskEnum.TypeThree.NONE } },
    };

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
        TaskController tasks = Facade.getInstance().GetModule<TaskController>();
        int[] taskTypes;
        if (type == lanrivio.TaskType.TASK_Start)
        {
            // a new run: only its own counts are handed on at its end (MileageBoxView), and one-run tasks start again
            tasks.ClearTaskCountEvent();
            tasks.ClearOnceTaskWhenStartGame();
        }
        else if (GrowthTaskTypes.TryGetValue(type, out taskTypes))
        {
            tasks.SumTaskCountEvent(taskTypes[0], taskTypes[1], count);
        }
        if (type == lanrivio.TaskType.TASK_UsePetTimes && count > 0)
        {
            PlayerPrefs.SetInt(UseShaoziCountKey, PlayerPrefs.GetInt(UseShaoziCountKey, 0) + count);
        }
        else if (type == lanrivio.TaskType.TASK_YangPaiCount && count > 0)
        {
            // the daily task (TaskModel.dailyTask: 羊牌 picked up in runs)
            tasks.AddTaskEvent((int)TaskEnum.TypeTwo.GetYP, (int)TaskEnum.TypeThree.NONE, count);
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
