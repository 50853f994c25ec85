/*
 * Loads growth task config from Data/TaskGroth, restores each task's saved progress and status,
 * and builds the single daily task in code. On the first run, flagged by FirstGetTask_Key, it
 * writes zeroed saves and level 1 before reading them back. It also derives the current growth
 * level and TodayDays, the daily day count used by the daily views.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using DKPro;
using UnityEngine;
using UnityEngine.UI;

public class TaskModel : BaseModel
{
    /// <summary>
    /// Each per-task key is one of these prefixes followed by the task id.
    /// </summary>
    public const string Progress_Key = "xyy2_Task_Headxyy2_Task_Progress";
    
    public const string Statue_Key = "xyy2_Task_Headxyy2_Task_Statue";
    
    public const string tasks_groth_config = "Data/TaskGroth";
    
    public const string Daily_Key = "xyy2_Task_Headxyy2_Task_TotalDay";
    
    public const string FirstGetTask_Key = "FirstTaskGroth";

    public const string NowGrothLevel_Key = "xyy2_Task_Headxyy2_Task_NowGrothLevel";
    
    public DKTaskBase dailyTask;
    
    public TaskModel():base(typeof(TaskModel))
    {
        
    }

    /// <summary>
    /// 现在进度的成长大级别的id
    /// </summary>
    public int NowGrothLevel { get; set; }

    public int TodayDays { get; set; }
    public override void InitModelData()
    {
        base.InitModelData();
        
         var config = SerializeUtil.DeSerializeList<DKTaskBase>(tasks_groth_config);

         if (EncryptedPlayerPrefs.GetInt(FirstGetTask_Key) == 0)
         {
             InitPlayerInfoData(config);
             EncryptedPlayerPrefs.SetInt(FirstGetTask_Key, 1);
         }
         // The level defaults to 1 when nothing has been saved.
         NowGrothLevel = EncryptedPlayerPrefs.GetInt(NowGrothLevel_Key, 1);
         for (int i = 0; i < config.Count; i++)
         {
             config[i].progress = EncryptedPlayerPrefs.GetInt(Progress_Key + config[i].id);
             config[i].statue = EncryptedPlayerPrefs.GetInt(Statue_Key + config[i].id);
         }
         
         SetList(config);
         //本地代码添加
         dailyTask = new DKTaskBase();
         // The daily task has a fixed id, and its status and progress are read under the same
         // per-id keys. parameter 5 with type_Two 12 (GetYP) sets what counts toward it.
         dailyTask.id = 10000000;
         dailyTask.progress = EncryptedPlayerPrefs.GetInt(Progress_Key + dailyTask.id);
         dailyTask.statue = EncryptedPlayerPrefs.GetInt(Statue_Key + dailyTask.id);
         dailyTask.desc = "累计获得羊牌5个";
         dailyTask.parameter = 5;
         dailyTask.taskType = TaskType.daily;
         dailyTask.type_One = 2;
         dailyTask.type_Two = 12;
         dailyTask.type_Three = 0;

         var tempTaskNo = EncryptedPlayerPrefs.GetInt(Daily_Key, 0);

         // A status of 0 means the saved count is today's index. Any other status means a claim
         // already raised the count, so one is taken off: saved 3 with status 1 gives 2, with
         // status 0 gives 3, and nothing saved gives 0.
         if (tempTaskNo > 0)
         {
             if (dailyTask.statue == 0)
             {
                 TodayDays = tempTaskNo;
             }
             else
             {
                 TodayDays = tempTaskNo - 1;
             }
         }
         else
         {
             TodayDays = 0;
         }

    }

    /// <summary>
    /// Zeroes progress and status for every config task and the daily task's progress. It also sets
    /// level 1 in the save and in AccountManager.
    /// </summary>
    private void InitPlayerInfoData(System.Collections.Generic.List<DKTaskBase> baseList)
    {
        for (int i = 0; i < baseList.Count; i++)
        {
            EncryptedPlayerPrefs.SetInt(Progress_Key + baseList[i].id, 0);
            EncryptedPlayerPrefs.SetInt(Statue_Key + baseList[i].id, 0);
        }
        EncryptedPlayerPrefs.SetInt(NowGrothLevel_Key, 1);
        EncryptedPlayerPrefs.SetInt(Progress_Key +  10000000, 0);
        EncryptedPlayerPrefs.SetInt(Daily_Key, 0);
        AccountManager.getInstance().AccountPlayerLevel(1);
    }
}
