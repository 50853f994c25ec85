/*
 * Interim screen shown while waiting for a PK result. On start it pops in by scaling from 0.4 to
 * 1.2 and then back to 1. On enable, if the robot exists, it shows a line chosen by isWin, and
 * after two seconds it opens the result view and destroys itself. The close button skips the wait
 * and takes the same two steps at once.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 对战中的等待结果画面
/// </summary>
public class PKWaitResultView : UIBaseWindow
{
    /// <summary>
    /// 关闭按钮
    /// </summary>
    public GameObject closeBtn;
    public Text resultText;

    public override void InitWindowOnStart()
    {
        base.InitWindowOnStart();
          // Using = replaces any earlier onClick handler instead of adding one.
          EventTriggerListener.Get(closeBtn).onClick = CheckResult;
          transform.localScale = Vector3.one * 0.4f;
          // ScaleBack runs when this half-second grow tween completes and settles the scale at 1
          // over 0.3 seconds.
          this.transform.DOScale(Vector3.one * 1.2f, 0.5f).OnComplete(ScaleBack);
    }
    public override void InitWindowOnEnable()
    {
        base.InitWindowOnEnable();
        if (PKRobat.GetInstance() != null)
        {
            resultText.text = PKRobat.GetInstance().isWin ? "不错的竞赛!" : "看他能跑多远...";
            Invoke("BattleOver", 2);
        }
    }
    private void ScaleBack()
    {
        this.transform.DOScale(Vector3.one, 0.3f);
    }
    private IEnumerator WaitOver()
    {
        yield return null;
        while (PK.GetInstance().GetNumberic(PK.GetInstance().msg)[2] != 3)
        {
            yield return null;
        }
            Invoke("BattleOver", 2);
    }
    private void BattleOver()
    {
        UIPopManager.ShowWindow(WindowID.WindowID_PKResultView);
        this.DestroyWindow();
    }
    /// <summary>
    /// 查看结果,做完了
    /// </summary>
    /// <param name="sender"></param>
    public void CheckResult(GameObject sender = null)
    {
        UIPopManager.ShowWindow(WindowID.WindowID_PKResultView);
        this.DestroyWindow();
    }
}
