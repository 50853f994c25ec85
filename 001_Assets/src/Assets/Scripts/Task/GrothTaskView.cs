/*
 * Scroll list of the current growth task group, bound to TaskController.inProgressGrowthTask and
 * refreshed each time the view is enabled. OpenBoxEvent moves to the next group only when every
 * listed task has a non-zero status. It then refreshes the list and the level label.
 */
using System.Collections.Generic;
using DKPro;
using UnityEngine;
using UnityEngine.UI;

public class GrothTaskView : BaseScrollView
{
    List<DKTaskGroth> _list;
    
    TaskModel baseModel;
    
    int finishedTaskCount;
    
    
    public override void InitWindowOnAwake()
    {
        base.InitWindowOnAwake();
        // Holds the controller's own list object, which is only cleared and refilled, never
        // replaced, so tasks reloaded by InitGrothTask show up on the next refresh.
        _list = Facade.getInstance().GetModule<TaskController>().inProgressGrowthTask;
        this.SetViewList(0, _list);
      
        
        baseModel = Facade.getInstance().GetModule<TaskController>().GetModel<TaskModel>();
    }

    public override void InitWindowOnStart()
    {
        base.InitWindowOnStart();
        this.UpdateList(0);
        
      
    }

    public void OnEnable()
    {
        if (_list == null)
        {
            _list = Facade.getInstance().GetModule<TaskController>().inProgressGrowthTask;
        }

        if (baseModel == null)
        {
            baseModel = Facade.getInstance().GetModule<TaskController>().GetModel<TaskModel>();
        }
        this.UpdateList(0);
    }

    void OpenBoxEvent(GameObject go)
    {
        finishedTaskCount = Facade.getInstance().GetModule<TaskController>().getFinishGrothTaskCount();
        // With 3 tasks of which 2 are finished, it returns without advancing; a finished count of
        // 0 also returns, even when the list is empty.
        if (finishedTaskCount == 0 || finishedTaskCount < _list.Count) return;
        Facade.getInstance().GetModule<TaskController>().NextGrothTask();
        this.UpdateList(0);
        MainMenuView.GetInstance().nowLevelText.text = "Lv." + baseModel.NowGrothLevel;
    }
}
