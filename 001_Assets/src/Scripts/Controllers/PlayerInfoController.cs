/*
 * Applies player-info edits requested by PlayerInfoView. OnShow subscribes one handler per edit
 * event on the view. Each handler checks its arguments, writes the new value into the DKPlayerInfo
 * held by the model, and saves it under the EncryptedPlayerPrefs key that PlayerInfoModel reads on
 * load. Most handlers then dispatch an update event so the view redraws. The model object and the
 * stored keys must be changed together, because the model reloads from storage only in
 * InitModelData.
 */
using UnityEngine;
using UnityEngine.UI;
using DKPro;

//PlayerInfo界面数据层
public class PlayerInfoController : BaseController
{
    public PlayerInfoController() : base(typeof(PlayerInfoView), GlobalEventName.ShowPlayerInfo, GlobalEventName.ClosePlayerInfo)
    {
        SetModel<PlayerInfoModel>();
    }

    protected override void OnShow(params object[] args)
    {
        base.OnShow(args);

        view.AddEvent(PlayerInfoEventName.ChangeNickName, ChangeNickName);
        view.AddEvent(PlayerInfoEventName.ChangeLevel, ChangeLevel);
        view.AddEvent(PlayerInfoEventName.AddLevel, AddLevel);
        view.AddEvent(PlayerInfoEventName.ChangeOldData, ChangeOldData);
        view.AddEvent(PlayerInfoEventName.ChangeHeadImage, ChangeHeadImage);
        view.AddEvent(PlayerInfoEventName.ChangeWeekTopScore, ChangeWeekTopScore);

    }

    //更改配置
    public void ChangeNickName(params object[] args)
    {
        if (args == null || args.Length <= 0)
        {
            Debug.LogError("ChangeNickName fail ");
            return;
        }
        // Only the first argument is read and turned into text; any further arguments are ignored.
        string data = args[0].ToString();

        baseModel.GetT<DKPlayerInfo>().NickName = data;
        EncryptedPlayerPrefs.SetString("xyy2_PlayerInfo_NickName", data);

        // The view receives the new name to redraw, and then a one-button alert confirms the
        // change.
        view.DispatchEvent(PlayerInfoEventName.UpdateNickName, data);

        UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, new MessageBoxInfo
        {
            btns = "确定",
            content = "修改成功！",
        });

    }
    //更改等级
    public void ChangeLevel(params object[] args)
    {
        if (args == null || args.Length <= 0)
        {
            Debug.LogError("ChangeLevel fail ");
            return;
        }
        // int.Parse throws on non-numeric text such as "abc"; a boxed int such as 3 becomes "3"
        // and then 3.
        int data = int.Parse(args[0].ToString());

        baseModel.GetT<DKPlayerInfo>().Level = data;
        EncryptedPlayerPrefs.SetInt("xyy2_PlayerInfo_Level", data);
        view.DispatchEvent(PlayerInfoEventName.UpdateLevel, data);

    }
    /// <summary>
    /// 添加等级
    /// </summary>
    /// <param name="args"></param>
    public void AddLevel(params object[] args)
    {
        // Unlike ChangeLevel, this takes no arguments. The current Level plus one (for example 4
        // becomes 5) is written to the model, saved and sent to the view.
        int data = GetModel<PlayerInfoModel>().GetT<DKPlayerInfo>().Level;
        data += 1;
        baseModel.GetT<DKPlayerInfo>().Level = data;
        EncryptedPlayerPrefs.SetInt("xyy2_PlayerInfo_Level", data);
        view.DispatchEvent(PlayerInfoEventName.UpdateLevel, data);
    }

    public void ChangeOldData(params object[] args)
    {
        if (args == null || args.Length <= 0)
        {
            Debug.LogError("ChangeOldData fail ");
            return;
        }
        string data = args[0].ToString();
        // Nothing is dispatched to the view here; PlayerInfoView redraws the date only in its
        // OnShow.
        baseModel.GetT<DKPlayerInfo>().OldDateStr = data;
        EncryptedPlayerPrefs.SetString("xyy2_PlayerInfo_OldDateStr", data);
    }
    /// <summary>
    /// 更换头像
    /// </summary>
    /// <param name="args"></param>
    public void ChangeHeadImage(params object[] args)
    {
        if (args == null || args.Length <= 0)
        {
            Debug.LogError("ChangeOldData fail ");
            return;
        }
        string data = args[0].ToString();
        GetModel<PlayerInfoModel>().GetT<DKPlayerInfo>().HeadImage = data;
        EncryptedPlayerPrefs.SetString("xyy2_PlayerInfo_HeadImage", data);
        view.DispatchEvent(PlayerInfoEventName.UpdateHeadImage, data);
    }

    public void ChangeWeekTopScore(params object[] args)
    {
        if (args == null || args.Length <= 0)
        {
            Debug.LogError("ChangeLevel fail ");
            return;
        }
        // Parsed the same way as ChangeLevel. PlayerInfoView sends 100 times its click counter,
        // for example 300.
        int data = int.Parse(args[0].ToString());

        GetModel<PlayerInfoModel>().GetT<DKPlayerInfo>().WeekTopScore = data;
        EncryptedPlayerPrefs.SetInt("xyy2_PlayerInfo_WeekTopScore", data);
        view.DispatchEvent(PlayerInfoEventName.UpdateWeekTopScore, data);
    }
}
