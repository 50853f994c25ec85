/*
 * Builds the daily task row from TaskController's first in-progress daily task and the stored day
 * count, then reacts to progress updates. InitDailyUI must run before UpdateUI, because it picks
 * the slot that UpdateUI acts on.
 */
using UnityEngine;

public class DailyTaskView : MonoBehaviour
{
    public DailyTaskPrefabView[] dailyPrefabs;
    
    public MyHpCountView dailyTaskProgress;

    int today;

    DailyTaskPrefabView todayPrefabView;

    public DKPro.DKTaskBase dailyModel;
    
    public void InitDailyUI()
    {
        dailyModel = Facade.getInstance().GetModule<TaskController>().inProgressDailyTask[0];
        today = Facade.getInstance().GetModule<TaskController>().GetModel<TaskModel>().TodayDays;

        dailyTaskProgress.setObject(dailyModel.progress);
        
        for (int i = 0; i < dailyPrefabs.Length; i++)
        {
            
            dailyPrefabs[i].InitUI(today, dailyModel);
        }

        // Days 0 to 3 map straight to their slot; day 4 and later all use the last slot, so today
        // 6 uses dailyPrefabs[Length - 1].
        if (today <= 3)
        {
            todayPrefabView = dailyPrefabs[today];
        }
        else
        {
            todayPrefabView = dailyPrefabs[dailyPrefabs.Length - 1];
        }
       
        
    }

    public void UpdateUI()
    {
        dailyTaskProgress.setObject(dailyModel.progress);
        // Status -1 means the target was reached. The reward fires once, a FinishDaily event is
        // raised, and the status moves to -2 and is saved, so later calls only show the tick
        // again.
        if (dailyModel.statue == -1)
        {
            todayPrefabView.showPrize();
            Facade.getInstance().GetModule<TaskController>().AddTaskEvent((int) TaskEnum.TypeTwo.FinishDaily, 0, 1);
            dailyModel.statue = -2;
            Facade.getInstance().GetModule<TaskController>().SaveStatue(dailyModel);
           
        }
        else if (dailyModel.statue == -2)
        {
            todayPrefabView.showGou(true);
        }
        else
        {
            HDebug.Log("Do not Ok");
        }
    }

}
