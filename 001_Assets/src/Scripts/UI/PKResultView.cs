/*
 * Result screen shown after a PK match. On start it marks the account's PK as over, wires the
 * replay and home buttons, and fills in both players' names, distances and icons. The opponent's
 * details come from the PKRobat singleton when one exists. If the robot exists and its isWin is
 * false, the fail panel shows and the two result sprites are swapped. Otherwise the win panel
 * shows, and a star reward is saved and queued for display. Destroying the window also destroys
 * the robot.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 比赛结果页面
/// </summary>
public class PKResultView : UIBaseWindow
{
    /// <summary>
    /// 重玩按钮
    /// </summary>
    public GameObject againBtn;
    /// <summary>
    /// 返回主页
    /// </summary>
    public GameObject homeBtn;
    #region 分数显示
    [Space(3)]
    [Header("分数信息")]
    public Text playerScore;        //玩家分数
    public Text otherScore;         //对手的分数
    #endregion
    #region 分数显示
    [Space(3)]
    [Header("名字信息")]
    public Text playerName;         //玩家名字
    public Text otherName;          //对手名字
    [Header("头像信息")]
    [Space(3)]
    #endregion
    #region 头像设置
    /// <summary>
    /// 玩家的头像UI
    /// </summary>
    public Image playerIcon;
    /// <summary>
    /// 对手的头像UI
    /// </summary>
    public Image otherIcon;
    [Space(3)]
    #endregion
    #region 结果显示
    [Header("结果信息")]
    /// <summary>
    /// 玩家成败状态
    /// </summary>
    public Image playerResult;
    /// <summary>
    /// 对手成败状态
    /// </summary>
    public Image otherResult;
    /// <summary>
    /// 胜利状态下的胜利操作
    /// </summary>
    public GameObject winInfo;
    /// <summary>
    /// 失败状态下的胜利操作
    /// </summary>
    public GameObject failInfo;
    /// <summary>
    /// 星星数量
    /// </summary>
    public Text starText;
    #endregion

    /// <summary>
    /// 星星
    /// </summary>
    int starCount;

    int diamandCount;

    public override void InitWindowOnStart()
    {
        base.InitWindowOnStart();
        //设置对战中为已完成，不可以对战中断开连接
          AccountManager.getInstance().AccountPKOver();
        EventTriggerListener.Get(againBtn).onClick += playAgain;
        EventTriggerListener.Get(homeBtn).onClick += JumpToMainMenu;
        UpdateResultView();   
    }
    private void UpdateResultView()
    {
        //更新文字信息显示分数和昵称
        playerName.text = GameSession.GetPlayerInfo().playerName;
        playerScore.text = GameSession.selfDistance + "米";
        //更新图片
        var c1 = HeroLoader.RectHeroIcon(XmlSaveGameData.gameData.selectedHeroId).GetComponent<Image>();
        playerIcon.sprite = c1.sprite;
        Destroy(c1.gameObject);
        // c2 starts as otherIcon itself, so without a robot the icon keeps its own sprite and the
        // Destroy below is skipped.
        var c2 = otherIcon;
        if (PKRobat.GetInstance() != null)
        {
            otherName.text = PKRobat.GetInstance().name;
            // When isWin is false, the robot's distance is not shown, only the still-running text.
            // With no robot, the scene's existing otherScore text stays.
            if (!PKRobat.GetInstance().isWin)
            {
                otherScore.text = "还在继续...";
            }
            else
            {
                otherScore.text = PKRobat.GetInstance().currentDis + "米";
            }
            c2 = HeroLoader.RectHeroIcon(PKRobat.GetInstance().heroClothId).GetComponent<Image>();
        }
        otherIcon.sprite = c2.sprite;
        if (c2 != otherIcon)
        {
            Destroy(c2.gameObject);
        }
        //更新结果
        if (PKRobat.GetInstance() != null && !PKRobat.GetInstance().isWin)
        {
            winInfo.SetActive(false);
            failInfo.SetActive(true);
            // Swapping the two sprites flips the outcome shown by the images the scene starts
            // with.
            Sprite s = playerResult.sprite;
            playerResult.sprite = otherResult.sprite;
            otherResult.sprite = s;
        }
        else
        {
            winInfo.SetActive(true);
            failInfo.SetActive(false);
            // Without a robot, starCount keeps its previous value, which is 0 in a fresh window.
            // State 0 gives 600 and any other state gives 1000, matching the labels PKView shows.
            if (PKRobat.GetInstance() != null)
            {
                starCount = PKRobat.GetInstance().state == 0 ? 600 : 1000;
            }
            diamandCount = 0;
            // diamandCount is always 0 here, so item 3000002 gains nothing while item 3000001
            // gains starCount; only the 3000001 entry is queued for the prize display.
            List<SaveItemCount> saveList = new List<SaveItemCount>();
            saveList.Add(new SaveItemCount(3000002, diamandCount));
            saveList.Add(new SaveItemCount(3000001, starCount));
            GameSession.SaveItemDiamandAndStar(saveList);
            GameSession.AddShowPrizeQueue(new SaveItemCount(3000001, starCount));
            starText.text = "+" + starCount;
        }
    }
    /// <summary>
    /// 跳转到主页
    /// </summary>
    /// <param name="sender"></param>
    public void JumpToMainMenu(GameObject sender)
    {
        DestroyWindow();
        UIPopManager.HidAllWindow();
        UIPopManager.ShowWindow(WindowID.WindowID_MainMenuView);
        GameSession.AfterBackHome(2);
    }
    /// <summary>
    /// 再来一局按钮
    /// </summary>
    /// <param name="sender"></param>
    public void playAgain(GameObject sender)
    {
        // The settlement window is shown before this one is destroyed, and destroying this one
        // also removes the robot.
        UIPopManager.ShowWindow(WindowID.WindowID_SettlementPop);
        DestroyWindow();
    }
    public override void DestroyWindow(Action action = null)
    {
        base.DestroyWindow(action);
        // Because every exit from this screen goes through DestroyWindow, the robot never outlives
        // the result screen.
        if(PKRobat.GetInstance()!=null)
        {
            PKRobat.GetInstance().DestoryPKRobat();
        }
    }
}
