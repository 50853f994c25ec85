/*
 * Purchase view whose buy button calls BuyManager.Buy, with success and failure callbacks that
 * each show an alert. On success a prize is saved, isBuyOk is set and the view closes. The
 * shownext hook then calls UseOne, which triggers the session's summon and a task event once and
 * clears the flag.
 */
using UnityEngine;
using DG.Tweening;
using lanrivio;

public class BuyHaoJiaoView : BaseView {
    public GameObject buyButton;
    public GameObject closeBlackBtn;

    bool isBuyOk = false;

    public override void OnShow()
    {
        base.OnShow();
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    protected override void Start()
    {
        base.Start();
        // += adds these handlers to any already on the listener instead of replacing them.
        EventTriggerListener.Get(buyButton.gameObject).onClick += this.BuyHandler;
        EventTriggerListener.Get(closeBlackBtn).onClick += this.CloseHandler;
        shownext = ShowNextView;
    }

    private void CloseHandler(GameObject go)
    {
        OnClose();
    }

    private void BuyHandler(GameObject go)
    {
        BuyManager.Buy(3000002,
            10, BuyOK, BuyFali,PrizeSource.GameStart_BuyHaojiao);
    }

    private void ShowNextView()
    {
        if (isBuyOk)
        {
            UseOne();
        }
    }

    void UseOne()
    {
        PlayerSession.GetInstance().ReleaseSummonTrue();
        Facade.getInstance().GetModule<TaskController>().AddTaskEvent(19, 5, 1);
        // Clearing the flag makes a second ShowNextView call do nothing until another purchase
        // succeeds.
        isBuyOk = false;
    }

    private void BuyOK()
    {
        BuyManager.SavePrize(3000007, 4, PrizeSource.GameStart_BuyHaojiao);

        isBuyOk = true;
        UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop,
            new MessageBoxInfo(){btns="确定",content = "购买成功！"});
        OnClose();
    }

    /// <summary>
    /// The view stays open after a failure, so the buy button can be pressed again.
    /// </summary>
    private void BuyFali()
    {
        isBuyOk = false;
        UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop,
            new MessageBoxInfo() { btns = "确定", content = "购买失败！" });
    }

}
