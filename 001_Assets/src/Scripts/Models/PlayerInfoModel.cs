/*
 * Loads the player profile from encrypted player prefs into a single DKPlayerInfo. On first run,
 * marked by FirstPlayerInfo still being 0, it seeds every profile key with defaults and sets the
 * flag to 1 so seeding happens only once. On every init it then reads the keys back into a new
 * object. PlayerInfoController writes to the same keys.
 */
using System.Text;
using UnityEngine;
using DKPro;

public class PlayerInfoModel : BaseModel
{
    public PlayerInfoModel() : base(typeof(PlayerInfoModel))
    {

    }

    public override void InitModelData()
    {
        base.InitModelData();
        if (EncryptedPlayerPrefs.GetInt("FirstPlayerInfo", 0) == 0)
        {
            InitPlayerInfoData();
            EncryptedPlayerPrefs.SetInt("FirstPlayerInfo", 1);
        }
        SetT<DKPlayerInfo>(GetLocalPlayerInfo());
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    void InitPlayerInfoData()
    {
        // The user id is seeded as -100, while GetLocalPlayerInfo falls back to 0 only if the key
        // is absent.
        EncryptedPlayerPrefs.SetInt("xyy2_PlayerInfo_UserId", -100);
        EncryptedPlayerPrefs.SetString("xyy2_PlayerInfo_OldDateStr", "2000/01/01");
        EncryptedPlayerPrefs.SetString("xyy2_PlayerInfo_NickName", RandomNickName.GetRandomNickName());
        EncryptedPlayerPrefs.SetString("xyy2_PlayerInfo_HeadImage", "1");
        EncryptedPlayerPrefs.SetInt("xyy2_PlayerInfo_Level", 0);
        EncryptedPlayerPrefs.SetInt("xyy2_PlayerInfo_WeekTopScore", 0);
    }
    /// <summary>
    /// 获取本地数据
    /// </summary>
    /// <returns></returns>
    private DKPlayerInfo GetLocalPlayerInfo()
    {
        return new DKPlayerInfo()
        {
            id = EncryptedPlayerPrefs.GetInt("xyy2_PlayerInfo_UserId", 0),
            OldDateStr = EncryptedPlayerPrefs.GetString("xyy2_PlayerInfo_OldDateStr", "2000/01/01"),
            NickName = EncryptedPlayerPrefs.GetString("xyy2_PlayerInfo_NickName", RandomNickName.GetRandomNickName()),
            HeadImage = EncryptedPlayerPrefs.GetString("xyy2_PlayerInfo_HeadImage", "1"),
            Level = EncryptedPlayerPrefs.GetInt("xyy2_PlayerInfo_Level", 0),
            WeekTopScore = EncryptedPlayerPrefs.GetInt("xyy2_PlayerInfo_WeekTopScore", 0),
        };
    }
}
