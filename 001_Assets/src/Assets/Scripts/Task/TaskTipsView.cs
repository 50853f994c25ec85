/*
 * Shows the first show argument as the tip and closes two seconds after the latest UpdateData.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 任务达成提示：显示 ShowArgs[0]，过几秒自己关闭；显示中再来提示时由控制器调用 UpdateData
/// </summary>
public class TaskTipsView : BaseView
{
    public Text tipsText;

    private const float showTime = 2f;

    public override void OnShow()
    {
        base.OnShow();
        UpdateData();
    }

    public void UpdateData()
    {
        if (ShowArgs != null && ShowArgs.Length > 0)
        {
            tipsText.text = ShowArgs[0].ToString();
        }
        // Cancelling first restarts the timer for a repeated tip instead of queueing several
        // closes.
        CancelInvoke("CloseTips");
        Invoke("CloseTips", showTime);
    }

    private void CloseTips()
    {
        OnClose();
    }
}
