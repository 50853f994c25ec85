/*
 * Controller tied to UserInfoView and its show and close events, which owns a UserInfoModel. Each
 * setter updates the model in memory and writes 1 to the key that the model reads, so the red
 * point stays hidden in later sessions.
 */
using UnityEngine;

public class UserInfoViewController : BaseController
{
    public UserInfoViewController()
        : base(typeof(UserInfoView), GlobalEventName.ShowUserView, GlobalEventName.CloseUserView)
    {
        SetModel<UserInfoModel>();
    }

    public void SetHeadImageIsClick()
    {
        GetModel<UserInfoModel>().IsClickHeadImage = 1;
        EncryptedPlayerPrefs.SetInt("xyy2_PlayerInfo_UserId", 1);
    }

    public void SetUpdateNickNameIsClick()
    {
        GetModel<UserInfoModel>().IsClickUpdateNickName = 1;
        EncryptedPlayerPrefs.SetInt("xyy2_PlayerInfo_NickName", 1);
    }
}
