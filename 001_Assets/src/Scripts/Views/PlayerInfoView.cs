/*
 * Displays the player profile and sends edit requests to PlayerInfoController through view events.
 * Awake subscribes redraw handlers for the update events the controller dispatches, and OnShow
 * redraws all six labels from the model's DKPlayerInfo. Start wires four buttons; each click
 * raises the shared counter i and dispatches a change request built from it. The nickname request
 * goes through a confirm box first. Closing returns to the main menu.
 */
using UnityEngine;
using UnityEngine.UI;
using DKPro;
using DG.Tweening;

/// <summary>
/// 玩家信息界面
/// </summary>
public class PlayerInfoView : BaseView
{
    #region

    [Space(30)]
    public Text[] texts;
    public Transform[] buttons;

    #endregion

    protected override void Awake()
    {
        base.Awake();

        AddEvent(PlayerInfoEventName.UpdateNickName, UpdateNickName);
        AddEvent(PlayerInfoEventName.UpdateLevel, UpdateLevel);
        AddEvent(PlayerInfoEventName.UpdateOldStr, UpdateOldStr);
        AddEvent(PlayerInfoEventName.UpdateWeekTopScore, UpdateWeekTopScore);
        AddEvent(PlayerInfoEventName.UpdateHeadImage, UpdateHeadImage);

    }

    protected override void Start()
    {
        base.Start();
        EventTriggerListener.Get(buttons[0].gameObject).onClick += ChangeNickNameEvent;
        EventTriggerListener.Get(buttons[1].gameObject).onClick += ChangeLevelEvent;
        EventTriggerListener.Get(buttons[2].gameObject).onClick += ChangeOldStrEven;
        EventTriggerListener.Get(buttons[3].gameObject).onClick += ChangeWeekTopScoreEven;
    }

    public override void OnShow()
    {
        base.OnShow();
        DKPlayerInfo playerInfo = Facade.getInstance().GetModuleModel<PlayerInfoController, PlayerInfoModel>().GetT<DKPlayerInfo>();
        UpdateNickName(playerInfo.NickName);
        UpdateLevel(playerInfo.Level);
        UpdateOldStr(playerInfo.OldDateStr);
        UpdateId(playerInfo.id);
        // WeekTopScore is passed as text while Level and id are passed as numbers; each handler
        // calls ToString, so both forms work.
        UpdateWeekTopScore(playerInfo.WeekTopScore.ToString());
        UpdateHeadImage(playerInfo.HeadImage);

    }

    public override void OnClose()
    {
        base.OnClose();
        GlobalEvent.Dispatch(GlobalEventName.ShowMainMenu);
    }

    #region UpdateUIEvent
    private void UpdateNickName(params object[] data)
    {
        texts[0].text = "NickName:" + data[0].ToString();
    }
    private void UpdateLevel(params object[] data)
    {
        texts[1].text = "Level:" + data[0].ToString();
    }
    private void UpdateOldStr(params object[] data)
    {
        texts[2].text = "OldDate:" + data[0].ToString();
    }
    private void UpdateId(params object[] data)
    {
        texts[3].text = "Id:" + data[0].ToString();
    }
    private void UpdateWeekTopScore(params object[] data)
    {
        texts[4].text = "WeekTopScore:" + data[0].ToString();
    }
    private void UpdateHeadImage(params object[] data)
    {
        texts[5].text = "HeadImage:" + data[0].ToString();
    }
    #endregion
    private void ChangeNickNameEvent(GameObject go)
    {
        i++;
        // The callback receives a button index: 0 forwards its data as the nickname request, of
        // which PlayerInfoController uses only data[0]; any other index logs data[1].
        UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, new MessageBoxInfo
        {
            btns = "确定|取消",
            content = "更换昵称？",
            args = new object[] { i, "取消了!" },
            callback = SureDoChangeNickName
        });
    }

    private void SureDoChangeNickName(int type, params object[] data)
    {
        if (type == 0)
        {
            DispatchEvent(PlayerInfoEventName.ChangeNickName, data);
        }
        else
        {
            Debug.Log(data[1].ToString());
        }
    }
    /// <summary>
    /// i is shared by all four buttons, so its value grows across them; clicking level and then
    /// week top score sends level 1 and then score 200.
    /// </summary>
    int i = 0;
    private void ChangeLevelEvent(GameObject go)
    {
        i++;
        DispatchEvent(PlayerInfoEventName.ChangeLevel, i);
    }
    private void ChangeOldStrEven(GameObject go)
    {
        i++;
        DispatchEvent(PlayerInfoEventName.ChangeOldData, i);
    }
    private void ChangeWeekTopScoreEven(GameObject go)
    {
        i++;
        // Example: if this is the third click across all buttons, i is 3 and the request carries
        // 300.
        DispatchEvent(PlayerInfoEventName.ChangeWeekTopScore, 100 * i);
    }
}
