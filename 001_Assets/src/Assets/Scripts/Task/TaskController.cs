/*
 * Tracks task progress for the daily task and the current growth group. StartTask rebuilds three
 * lists from TaskModel. Tasks with status 0 go to inProgressTask, the only list that events
 * update; the daily and growth lists hold every task of their kind for the views. AddTaskEvent
 * raises the update delegate, DoUpdateTask adds counts to matching tasks, and CheckTask sets a
 * task to -1 and saves it once progress reaches its parameter. Counts can also be stored in
 * countDic and replayed through DoTaskEvent.
 */
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using DKPro;
using UnityEngine;
using UnityEngine.UI;

public class TaskController : BaseController
{
    /// <summary>
    /// 定义同步执行方法
    /// </summary>
    public delegate void doUpdateTask(int type_Two, int type_Three, int count);
    /// <summary>
    /// The constructor wires the update delegate to DoUpdateTask and the count delegate to
    /// SumTaskCount.
    /// </summary>
    doUpdateTask myUpdateTaskFuc;
    doUpdateTask myUpdateTaskCountFuc;
    /// <summary>
    /// 检查任务状况
    /// </summary>
    /// <param name="model"></param>
    /// <returns>如果任务可以达成 返回值是true, 否则是false</returns>
    public delegate bool doCheckTask(DKTaskBase model, int count);
    /// <summary>
    /// Wired to CheckTask in the constructor; DoUpdateTask calls it without a null check.
    /// </summary>
    doCheckTask myDoCheckTask;

    /// <summary>
    /// All DKTaskGroth records from TaskModel; getModelListByNowLevel filters them by group.
    /// </summary>
    private List<DKTaskGroth> list = new List<DKTaskGroth>();

    /// <summary>
    /// Filled lazily with one list per group id; a group's list is built once and reused on later
    /// calls.
    /// </summary>
    private Dictionary<int, List<DKTaskGroth>> taskGrothDic = new Dictionary<int, List<DKTaskGroth>>();
    
    /// <summary>
    /// 进行中的任务
    /// </summary>
    public List<DKTaskBase> inProgressTask = new List<DKTaskBase>();

    /// <summary>
    /// 进行中的成长任务
    /// </summary>
    public List<DKTaskGroth> inProgressGrowthTask = new List<DKTaskGroth>();

    /// <summary>
    /// 进行中的每日任务
    /// </summary>
    public List<DKTaskBase> inProgressDailyTask = new List<DKTaskBase>();

    /// <summary>
    /// 当前的任务数值的字典
    /// </summary>
    private Dictionary<string, TaskCountModel> countDic = new Dictionary<string, TaskCountModel>();
    
    /// <summary>
    /// 任务数值的类
    /// </summary>
    private class TaskCountModel
    {
        /// <summary>
        /// ObscuredInt is the anti-cheat type that keeps values masked in memory; it converts
        /// implicitly to and from int.
        /// </summary>
        public ObscuredInt type_Two;

        public ObscuredInt type_Three;

        public ObscuredInt count;

        public TaskCountModel()
        {
            
        }
        
        public TaskCountModel(int _type_Two, int _type_Three, int _count)
        {
            type_Two = _type_Two;
            type_Three = _type_Three;
            count = _count;
        }
    }
    
    public TaskController():base(typeof(TaskView), GlobalEventName.ShowTaskView, GlobalEventName.CloseTaskView)
    {
        SetModel<TaskModel>();
        list = baseModel.GetList<DKTaskGroth>();
        myUpdateTaskFuc += DoUpdateTask;
        myDoCheckTask += CheckTask;
        this.myUpdateTaskCountFuc += SumTaskCount;
    }

    /// <summary>
    /// Goes through getModelById, so a missing id also writes an error log.
    /// </summary>
    public bool isHaveModelById(int id)
    {
        DKTaskGroth model = getModelById(id);
        return model == null ? false : true;
    }

    /// <summary>
    /// Scans all growth records in order and returns null on a miss.
    /// </summary>
    public DKTaskGroth getModelById(int id)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id == id)
            {
                return list[i];
            }
        }
        Debug.LogError("can not find DKClothes where id = " + id);
        return null;
    }

    /// <summary>
    /// The first call for a group scans for a matching groupId and caches the result, even an empty
    /// one. For example, level 2 with no records caches an empty list, and InitGrothTask then
    /// treats the group as having no tasks.
    /// </summary>
    public List<DKTaskGroth> getModelListByNowLevel()
    {
        int nowLevel = this.GetModel<TaskModel>().NowGrothLevel;
        List<DKTaskGroth> list = null;
        taskGrothDic.TryGetValue(nowLevel, out list);
        if (list != null)
        {
            return list;
        }
        list = new List<DKTaskGroth>();
        for (int i = 0; i < this.list.Count; i++)
        {
            if (this.list[i].groupId == nowLevel)
            {
                list.Add(this.list[i]);
            }
        }
        taskGrothDic.Add(nowLevel, list);
        return list;
    }

    public int getNowLevel()
    {
        return this.GetModel<TaskModel>().NowGrothLevel;
    }


    /// <summary>
    /// Updates the in-memory level and saves it under NowGrothLevel_Key, which TaskModel reads on
    /// load with a default of 1.
    /// </summary>
    public void SetNowTaskLevel(int level)
    {
        this.GetModel<TaskModel>().NowGrothLevel = level;
        EncryptedPlayerPrefs.SetInt(TaskModel.NowGrothLevel_Key, level);
    }
    
    /// <summary>
    /// The key is Progress_Key followed by the task id, so id 5 saves under Progress_Key + "5".
    /// </summary>
    public void SaveProgress(DKTaskBase model)
    {
        EncryptedPlayerPrefs.SetInt(TaskModel.Progress_Key + model.id, model.progress);
    }

    public int getProgress(DKTaskBase model)
    {
        return EncryptedPlayerPrefs.GetInt(TaskModel.Progress_Key + model.id);

    }
    /// <summary>
    /// 保存状态
    /// </summary>
    /// <param name="model"></param>
    public void SaveStatue(DKTaskBase model)
    {
        EncryptedPlayerPrefs.SetInt(TaskModel.Statue_Key + model.id, model.statue);
    }
    /// <summary>
    /// 获得领取了每日任务的天数
    /// </summary>
    /// <param name="days"></param>
    public void SaveDailyDays(int days)
    {
        EncryptedPlayerPrefs.SetInt(TaskModel.Daily_Key, days);
    }
    
    /// <summary>
    /// 开始任务的时候的检测方法
    /// </summary>
    public void StartTask()
    {
        InitTask();
    }

    /// <summary>
    /// 初始化任务
    /// </summary>
    private void InitTask()
    {
        // Clears the lists first so that repeated StartTask calls do not add the same tasks twice.
        inProgressTask.Clear();
        inProgressGrowthTask.Clear();
        inProgressDailyTask.Clear();
        InitDailyTask();
        InitGrothTask();
    }

    void InitDailyTask()
    {
        // The daily task always goes into the daily list, but only joins inProgressTask while its
        // status is 0. A finished daily task is still shown but no longer receives events.
        DKTaskBase modelBase = this.GetModel<TaskModel>().dailyTask;
        if (modelBase.statue == 0)
        {
            inProgressTask.Add(modelBase);
        }
        inProgressDailyTask.Add(modelBase);
    }
    
    /// <summary>
    /// Growth tasks follow the same split. An empty group leaves inProgressGrowthTask empty.
    /// </summary>
    void InitGrothTask()
    {
        List<DKTaskGroth> groths = getModelListByNowLevel();
        if (groths != null && groths.Count > 0)
        {
            for (int i = 0; i < groths.Count; i++)
            {
                if (groths[i].statue == 0)
                {
                    inProgressTask.Add(groths[i]);
                }
                inProgressGrowthTask.Add(groths[i]);
            }
        }
        else
        {
            inProgressGrowthTask.Clear();
        }
    }

    /// <summary>
    /// Counts every task with a non-zero status, whether reached or skipped; returns 0 for an empty
    /// list.
    /// </summary>
    public int getFinishGrothTaskCount()
    {
        int count = 0;
        if (inProgressGrowthTask == null || inProgressGrowthTask.Count <= 0)
        {
            return 0;
        }

        for (int i = 0; i < inProgressGrowthTask.Count; i++)
        {
            if (inProgressGrowthTask[i].statue != 0)
            {
                count++;
            }
        }

        return count;

    }

    /// <summary>
    /// 跳过任务(财策能使用)
    /// </summary>
    /// <param name="taskId"></param>
    public void JumpTask(int taskId)
    {
        // Sets status -1, the same value reaching the target gives, and saves it for each entry
        // matching taskId. The task stays in inProgressTask, but DoUpdateTask skips it from then
        // on unless its type is GAINPROGRESS.
        for (int i = 0; i < inProgressTask.Count; i++)
        {
            if (inProgressTask[i].id == taskId)
            {
                inProgressTask[i].statue = -1;
                SaveStatue(inProgressTask[i]);
            }
        }
    }

    /// <summary>
    /// 完成一组成长任务之后，重置任务进入下一组
    /// </summary>
    public void NextGrothTask()
    {
        // Moves the saved level up by one and reports it to AccountManager and the local player.
        // It then refills the growth list from the new group. inProgressTask is not cleared, so
        // the new group's status-0 tasks are added after the entries already there.
        int nextLevel = this.GetModel<TaskModel>().NowGrothLevel+1;
        SetNowTaskLevel(nextLevel);
        AccountManager.getInstance().AccountPlayerLevel(nextLevel);
        DKSocialPlayer.PlayerSelf.Level = nextLevel;
        inProgressGrowthTask.Clear();
        InitGrothTask();
    }

    /// <summary>
    /// 游戏开始的时候清除单次任务的完成进度
    /// </summary>
    public void ClearOnceTaskWhenStartGame()
    {
        if (inProgressTask == null)
        {
            return;
        }

        for (int i = 0; i < inProgressTask.Count; i++)
        {
            // Only Once tasks are reset, and only in memory; the saved value stays as it is until
            // CheckReplaceOnceTask runs.
            if (inProgressTask[i].type_One == (int)TaskEnum.TypeOne.Once)
            {
                inProgressTask[i].progress = 0;
            }
        }
    }

    /// <summary>
    /// 游戏结算的时候检测任务的完成进度
    /// </summary>
    public void CheckReplaceOnceTask()
    {
        if (inProgressTask == null)
        {
            return;
        }
        // Once tasks keep their best run. With 30 saved, a run of 45 saves 45, while a run of 20
        // sets in-memory progress back to 30. Other tasks are saved as they are.
        for (int i = 0; i < inProgressTask.Count; i++)
        {
            if (inProgressTask[i].type_One == (int)TaskEnum.TypeOne.Once)
            {
                int temp = getProgress(inProgressTask[i]);
                if (inProgressTask[i].progress > temp)
                {
                    SaveProgress(inProgressTask[i]);
                }
                else
                {
                    inProgressTask[i].progress = temp;
                }
            }
            else
            {
                SaveProgress(inProgressTask[i]);
            }
        }
    }

    /// <summary>
    /// 广播事件
    /// </summary>
    public void AddTaskEvent(int type_Two, int type_Three, int count)
    {
        if (myUpdateTaskFuc != null)
        {
            myUpdateTaskFuc(type_Two, type_Three, count);
        }
    }

    /// <summary>
    /// Replays each stored type pair total as one event. countDic is not cleared here, so
    /// ClearTaskCountEvent must be called to avoid replaying the same totals again.
    /// </summary>
    public void DoTaskEvent()
    {
        foreach (var one in countDic.Values)
        {
            AddTaskEvent(one.type_Two, one.type_Three, one.count);
        }
    }

    /// <summary>
    /// Ignores counts of 0 or less. A task matches when type_Two is equal and type_Three is equal
    /// or NONE. Other tasks are skipped once progress is at or above the parameter, is negative, or
    /// status is non-zero. GAINPROGRESS tasks always add the count and are never checked for
    /// completion.
    /// </summary>
    private void DoUpdateTask(int type_Two , int type_Three, int count)
    {
        if (inProgressTask == null)
        {
            return;
        }
        if (count <= 0)
        {
            return;
        }
        for (int i = 0; i < inProgressTask.Count; i++)
        {
            if (inProgressTask[i].type_Two == type_Two)
            {
                if (inProgressTask[i].type_Three == type_Three || inProgressTask[i].type_Three == (int)TaskEnum.TypeThree.NONE)
                {
                   
                    if (inProgressTask[i].taskType != TaskType.GAINPROGRESS && (inProgressTask[i].progress >= inProgressTask[i].parameter|| inProgressTask[i].progress < 0 || inProgressTask[i].statue != 0))
                    {
                        continue;

                    }
                  
                    inProgressTask[i].progress += count;
                    if (inProgressTask[i].taskType == TaskType.daily)
                    {
                        // The "/5" text matches the parameter of 5 that TaskModel gives the daily
                        // task.
                        GlobalEvent.Dispatch(GlobalEventName.ShowDailyTaskTipsView,inProgressTask[i].progress+"/5", inProgressTask[i].progress);
                    }
                    
                    if(inProgressTask[i].taskType != TaskType.GAINPROGRESS)
                        myDoCheckTask(inProgressTask[i], inProgressTask[i].progress);          
                }
            }
        }
    }

    /// <summary>
    /// With parameter 5 and count 5, status becomes -1 and is saved; daily tasks skip the tip
    /// popup. DoUpdateTask ignores the return value.
    /// </summary>
    private bool CheckTask(DKTaskBase model, int count)
    {
        if (count >= model.parameter)
        {
            model.statue = -1;
            SaveStatue(model);
            if (model.taskType != TaskType.daily)
            {
                GlobalEvent.Dispatch(GlobalEventName.ShowTaskTipsView, model.desc);
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// 保存任务数值的事件
    /// </summary>
    public void SumTaskCountEvent(int type_Two, int type_Three, int count)
    {
        if (myUpdateTaskCountFuc != null)
        {
            myUpdateTaskCountFuc(type_Two, type_Three, count);
        }
    }
    
    
    
    public void ClearTaskCountEvent()
    {
        countDic.Clear();
    }
    
    private void SumTaskCount(int type_Two, int type_Three, int count)
    {
        // The key joins both types, so 12 and 0 give "12_0", and repeated counts for the same pair
        // add up.
        var id = type_Two + "_" + type_Three;

        if (countDic.Count <= 0 || countDic == null)
        {
            TaskCountModel hasModel = new TaskCountModel(type_Two, type_Three, count);
            countDic.Add(id, hasModel);
            return;
        }

        TaskCountModel model = null;
        countDic.TryGetValue(id, out model);

        if (model != null)
        {
            model.count += count;
        }
        else
        {
            model = new TaskCountModel(type_Two, type_Three, count);
            countDic.Add(id, model);
        }
    }

    
}
