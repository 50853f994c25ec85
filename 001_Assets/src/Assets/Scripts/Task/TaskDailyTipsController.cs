/*
 * Opens the daily tip view on its show event. If it is already open, it hands the new arguments to
 * the view and refreshes it instead.
 */
using UnityEngine;

public class TaskDailyTipsController:BaseController
{
    public TaskDailyTipsController():base(typeof(TaskDailyTipView), GlobalEventName.ShowDailyTaskTipsView, GlobalEventName.CloseDailyTaskTipsView)
    {
    }
    
    protected override void OnShow(params object[] args)
    {
        if (!BaseView.IsShow(viewName))
        {
            base.OnShow(args);
        }
        else
        {
            view.ShowArgs = args;
            GetView<TaskDailyTipView>().UpdateData();
        }
    }
}
