/*
 * Lab draw window where the player opens a star or diamond box by paying items, plus a free
 * diamond box when a session flag allows. Enabling the window shows the money view and refreshes
 * the free-box state, and Start wires the close and open buttons. Closing hides the money view
 * again and destroys the window.
 */
using UnityEngine;

public class LuckDrawBox : UIBaseWindow
{
    public GameObject closeBtn;
    public GameObject openDiamandBtn;
    public GameObject openStarBtn;
    public GameObject maskBg;
    public GameObject freeBtn;
    public LuckDrawBox()
    {
    }
    public override void InitWindowOnEnable()
    {
        base.InitWindowOnEnable();
        UIPopManager.ShowWindow(WindowID.WindowID_MoneyView);
        FreeBox();
    }
    public override void InitWindowOnStart()
    {
        base.InitWindowOnStart();
        EventTriggerListener.Get(closeBtn).onClick += new EventTriggerListener.VoidDelegate(ClosePop);
        EventTriggerListener.Get(openDiamandBtn).onClick += new EventTriggerListener.VoidDelegate(openDiamandBtnEvent);
        EventTriggerListener.Get(openStarBtn).onClick += new EventTriggerListener.VoidDelegate(OpenStarBtnEvent);
    }
    /// <summary>
    /// The free button and its mask appear only when GameSession.isSecendXyyFragmentBox equals 1;
    /// any other value hides both.
    /// </summary>
    private void FreeBox()
    {
        if (GameSession.isSecendXyyFragmentBox == 1)
        {
            maskBg.gameObject.SetActive(true);
            freeBtn.gameObject.SetActive(true);
            EventTriggerListener.Get(freeBtn).onClick += new EventTriggerListener.VoidDelegate(FreeBtnEvent);
        }
        else
        {
            maskBg.gameObject.SetActive(false);
            freeBtn.gameObject.SetActive(false);
        }
    }
    private void ClosePop(GameObject sender)
    {
        UIPopManager.HidWindowById(WindowID.WindowID_MoneyView);
        DestroyWindow();
    }
    /// <summary>
    /// Queues a diamond box only if 20 of item 3000002 could be consumed; otherwise nothing is
    /// queued.
    /// </summary>
    private void openDiamandBtnEvent(GameObject sender)
    {
        if (GameSession.ConsumeItemCount(new SaveItemCount(3000002, 20)))
        {
            GameSession.AddopenBoxQueue(BoxTypeEnum.DiamondBox);
        }

    }
    /// <summary>
    /// A star box costs 500 of item 3000001, under the same consume-then-queue rule.
    /// </summary>
    private void OpenStarBtnEvent(GameObject sender)
    {
        if (GameSession.ConsumeItemCount(new SaveItemCount(3000001, 500)))
        {
            GameSession.AddopenBoxQueue(BoxTypeEnum.StarBox);
        }
    }
    /// <summary>
    /// Takes no payment here and passes the SaveItemCount to the queue with the diamond box, then
    /// hides the free offer.
    /// </summary>
    private void FreeBtnEvent(GameObject sender)
    {
        GameSession.AddopenBoxQueue(BoxTypeEnum.DiamondBox, new SaveItemCount(3000104, 15));
        maskBg.gameObject.SetActive(false);
        freeBtn.gameObject.SetActive(false);
    }
}
