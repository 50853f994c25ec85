/*
 * A pop-up window whose close button hides it through the base window's HideWindow.
 */
using UnityEngine;

public class QuanGuoZuiQiangView : UIBaseWindow
{
    public GameObject closeBtn;

    public override void InitWindowOnEnable()
    {
        base.InitWindowOnEnable();
        EventTriggerListener.Get(closeBtn).onClick += CloseEvent;
    }
    private void CloseEvent(GameObject sender)
    {
        HideWindow(null);
    }
}
