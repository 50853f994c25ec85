using UnityEngine;

public class TaskTipsController:BaseController
{
    public TaskTipsController():base(typeof(TaskTipsView), GlobalEventName.ShowTaskTipsView, GlobalEventName.CloseTaskTipsView)
    {
    }
    
    /// <summary>
    /// A second show while open reuses the view: ShowArgs is replaced and UpdateData runs, with no
    /// reopen.
    /// </summary>
    protected override void OnShow(params object[] args)
    {
        if (!BaseView.IsShow(viewName))
        {
            base.OnShow(args);
        }
        else
        {
            view.ShowArgs = args;
            GetView<TaskTipsView>().UpdateData();
        }
    }
}
