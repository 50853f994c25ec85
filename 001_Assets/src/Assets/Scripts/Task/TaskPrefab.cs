/*
 * One row of the growth task list, showing a task's description and progress. The player can skip
 * the task by paying its jump cost; skipping goes through TaskController.JumpTask, and the row
 * then redraws as done.
 */
using DKPro;
using UnityEngine;
using UnityEngine.UI;

public class TaskPrefab : BaseScrollPrefabView
{
    public Image icon;

    public Text descText;

    public Text progressText;

    public Image progressBar;

    public IconText jumpCoust;
    
    public Text jumpButtonText;

    DKTaskGroth _model;

    public override void UpdateUI()
    {
        base.UpdateUI();
        _model = this.GetModel<DKTaskGroth>();
        descText.text = _model.desc;
        UpdateProgress();
        
     }

    public override void DoCloseOther()
    {
        base.DoCloseOther();
        UpdateProgress();
    }

    /// <summary>
    /// Status 0 shows real progress, so 3 of 10 gives "3/10" and a fill of 0.3. Any other status
    /// shows a full bar.
    /// </summary>
    public void UpdateProgress()
    {
        if (_model.statue == 0)
        {
            progressText.text = _model.progress + "/" + _model.parameter;
            progressBar.fillAmount = (float) _model.progress / _model.parameter;
            jumpButtonText.text = "跳过";
        }
        else
        {
            progressText.text = _model.parameter + "/" + _model.parameter;
            progressBar.fillAmount = 1;
            jumpButtonText.text = "已达成";
        }
    }
    public void JumpTask()
    {
        if (_model.statue == 0)
        {
            UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, new MessageBoxInfo() { btns = "确定|取消", content = "是否花费"+_model.jumpCost.value+"星星跳过任务？", callback = SureJumpTask });
        }
        else
        {
            
        }
    }

    /// <summary>
    /// Type 0 is the confirm button. JumpTask runs only when ConsumeItemCount reports that the cost
    /// was paid.
    /// </summary>
    void SureJumpTask(int type,params object[] arge)
    {
        if(type == 0)
        {//确定取消的回调
            if(GameSession.ConsumeItemCount(new SaveItemCount(_model.jumpCost.key, _model.jumpCost.value)))
            {
                Succes();
            }
            else
            {}
        }
    }
    
    void Succes()
    {
        Facade.getInstance().GetModule<TaskController>().JumpTask(_model.id);
        UpdateProgress();
    }
}
