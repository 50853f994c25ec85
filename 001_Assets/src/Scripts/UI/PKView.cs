/*
 * Mode-selection window for networked PK. On start it wires the close, two battle-mode and rank
 * buttons and shows the money window. On each enable it writes the fixed cost and reward labels
 * and, one frame later, creates a PKRobat if none exists. A battle button checks that the player
 * has enough of item 3000001 for that mode's cost, sets the robot's state to 0 or 1, and starts
 * its battle preparation. It then opens the wait view and closes this window. Closing destroys the
 * robot and hides the money window.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;

/// <summary>
/// 联网pk模式的主页
/// </summary>
public class PKView : UIBaseWindow
{
    #region 按钮
    //退出按钮
    [SerializeField]
    GameObject CloseBtn;
    //单身对战
    [SerializeField]
    GameObject dsdzBtn;
    //交友对战
    [SerializeField]
    GameObject jydzBtn;
    //好友排行
    [SerializeField]
    GameObject rankBtn;
    #endregion
    #region 对战行按钮
    /// <summary>
    /// 交友对战的大小文本显示
    /// </summary>
    public Text jydzText;
    public Text jydzStarText;
    /// <summary>
    /// 单身对战的大小文本
    /// </summary>
    public Text dsdzText;
    public Text dsdzStarText;
    /// <summary>
    /// 进入属性对战界面的开销
    /// </summary>
    public Text jydzCostText;
    public Text dsdzCostText;
    #endregion
 

    public override void InitWindowOnStart()
    {
        base.InitWindowOnStart();
        //绑定单击事件
        EventTriggerListener.Get(CloseBtn).onClick += ClosePKSelectView;
        EventTriggerListener.Get(dsdzBtn).onClick += OpenDSWaitView;
        EventTriggerListener.Get(jydzBtn).onClick += OpenJYWaitView;
        EventTriggerListener.Get(rankBtn).onClick += OpenPKRankView;
        UIPopManager.ShowWindow(WindowID.WindowID_MoneyView);
    }
    public override void InitWindowOnEnable()
    {
        base.InitWindowOnEnable();
        InitUIShow();
        StartCoroutine(CheckPKConnect());
    }
    private IEnumerator CheckPKConnect()
    {
        yield return null;
        //如果对战机器人不存在,就创建一个
        if (PKRobat.GetInstance() == null)
        {
            GameObject.Instantiate(Resources.Load<GameObject>("PKRobat"));
        }
        yield return null;
    }
    /// <summary>
    /// 初始化UI显示
    /// </summary>
    public void InitUIShow()
    {
        // These literals must match the 300 and 500 thresholds in OpenJYWaitView and
        // OpenDSWaitView and the 600 and 1000 rewards granted in PKResultView.
        jydzCostText.text = 300.ToString();
        dsdzCostText.text = 500.ToString();
        jydzStarText.text = 600.ToString();
        dsdzStarText.text = 1000.ToString();

    }
    /// <summary>
    /// 交友对战模式的打开按钮
    /// </summary>
    /// <param name="sender"></param>
    public void OpenJYWaitView(GameObject sender)
    {
        // Example: with 299 of item 3000001 a tip window opens and nothing else happens; with 300
        // the mode starts. This method only checks the count and does not deduct it.
        if (GameSession.GetItemCount(3000001) < 300)
        {
            UIPopManager.ShowWindow(WindowID.WindowID_TipsPop, new MessageBoxInfo { content = "星星数量不足！" });
            return;
        }
        //PK状态设置为交友对战
        if (PKRobat.GetInstance() == null)
        {
            GameObject.Instantiate(Resources.Load<GameObject>("PKRobat"));
            // State 0 selects this mode; PKResultView later turns state 0 into a reward of 600.
            PKRobat.GetInstance().state = 0;
            PKRobat.GetInstance().ReadyToStartBattle();
        }
        else if (PKRobat.GetInstance() != null)
        {
            PKRobat.GetInstance().state = 0;
            PKRobat.GetInstance().ReadyToStartBattle();
        }
        OpenFindOpponentView();
        DestroyWindow();
    }
    /// <summary>
    /// 竞赛对战的打开按钮
    /// </summary>
    /// <param name="sender"></param>
    public void OpenDSWaitView(GameObject sender)
    {
        if (GameSession.GetItemCount(3000001) < 500)
        {
            UIPopManager.ShowWindow(WindowID.WindowID_TipsPop, new MessageBoxInfo { content = "星星数量不足！" });
            return;
        }
        //PK状态设置为竞赛对战
        if (PKRobat.GetInstance() == null)
        {
            GameObject.Instantiate(Resources.Load<GameObject>("PKRobat"));
            // State 1 selects this mode; any non-zero state yields 1000 in PKResultView.
            PKRobat.GetInstance().state = 1;
            PKRobat.GetInstance().ReadyToStartBattle();
        }
        else if (PKRobat.GetInstance() != null)
        {
            PKRobat.GetInstance().state = 1;
            PKRobat.GetInstance().ReadyToStartBattle();
        }
        OpenFindOpponentView();
        DestroyWindow();
    }
    /// <summary>
    /// 打开寻找对手的ui
    /// </summary>
    public void OpenFindOpponentView()
    {
        UIPopManager.ShowWindow(WindowID.WindowID_PKWaitView);
        // The money window opened in InitWindowOnStart is hidden once matchmaking begins.
        UIPopManager.HidWindowById(WindowID.WindowID_MoneyView);
    }
    /// <summary>
    /// 打开排行榜
    /// </summary>
    /// <param name="sender"></param>
    public void OpenPKRankView(GameObject sender)
    {
        UIPopManager.ShowWindow(WindowID.WindowID_PKRankView);
        // The rank window is shown first, and then PK is asked to send the leaderboard request.
        PK.GetInstance().SendLeaderboardInfo();
    }
    public void ClosePKSelectView(GameObject sender)
    {
        if (PKRobat.GetInstance() != null)
        {
            PKRobat.GetInstance().DestoryPKRobat();
        }
        UIPopManager.HidWindowById(WindowID.WindowID_MoneyView);
        DestroyWindow();
    }
}
