/*
 * Persisted flags for whether the player has opened the head-image picker and the nickname editor.
 * UserInfoView shows a red point on each button while its flag is 0.
 */
using UnityEngine;

public class UserInfoModel : BaseModel {
    /// <summary>
    /// Registers the local player object with the base model.
    /// </summary>
    public UserInfoModel():base(typeof(UserInfoModel)) {
        SetT<DKSocialPlayer>(DKSocialPlayer.PlayerSelf);
    }

    public int IsClickHeadImage { get; set; }
    public int IsClickUpdateNickName { get; set; }

    public override void InitModelData()
    {
        base.InitModelData();
        // Runs only the first time the key is missing or 0. It sets the key and clears both click
        // flags, then the flags are read back on every init.
        if(0 == EncryptedPlayerPrefs.GetInt("FirstUserInfoModel", 0))
        {         
            EncryptedPlayerPrefs.SetInt("FirstUserInfoModel", 1);
            InitData();
        }
       // The head-image flag is stored under "xyy2_PlayerInfo_UserId". UserInfoViewController
       // writes 1 to the same key.
       IsClickHeadImage = EncryptedPlayerPrefs.GetInt("xyy2_PlayerInfo_UserId", 0);
       IsClickUpdateNickName = EncryptedPlayerPrefs.GetInt("xyy2_PlayerInfo_NickName", 0);
    }
    #region private function

    private void InitData()
    {
        EncryptedPlayerPrefs.SetInt("xyy2_PlayerInfo_UserId", 0);
        EncryptedPlayerPrefs.SetInt("xyy2_PlayerInfo_NickName", 0);
    }

    #endregion
}
