/*
 * On click, opens the single pop-event window for bagId, but only for ids 4001001 through 4001005;
 * other ids do nothing.
 */
using UnityEngine;

public class BagButtonController : MonoBehaviour
{
    [HideInInspector]
    public int bagId;

    public GameObject btnObj;

    void Start()
    {
        EventTriggerListener.Get(btnObj).onClick += ClickEvent;
    }

    void ClickEvent(GameObject sender)
    {
        if (bagId >= 4001001 && bagId <= 4001005)
        {
            UIPopManager.ShowWindow(WindowID.WindowID_NewPopEventSingle, bagId);
        }
    }
}
