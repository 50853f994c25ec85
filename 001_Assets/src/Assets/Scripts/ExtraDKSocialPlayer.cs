/*
 * Holds one entry of the extra ranking list: role, device id, icon name, numeric id, level, name,
 * rank index and rank score. Instances come only from the two ParaseExtraRankPlayer factories,
 * because the constructor is private. The JSON factory falls back to the shared meaningless
 * placeholder when any field fails to read. RankRole turns the stored role id into a short numeric
 * string, and GetRankRoleEnum parses that string into an enum value. GetHeadImageEnum parses the
 * icon name the same way.
 */
using UnityEngine;
using LitJson;
using System;

public class ExtraDKSocialPlayer
{

    /// <summary>
    /// One shared placeholder, returned by the JSON factory on failure and added by RankPlayerSet
    /// for rows it cannot read. Its fields are public, so a change to it shows up everywhere it was
    /// returned.
    /// </summary>
    public static ExtraDKSocialPlayer meaningless = ExtraDKSocialPlayer.ParaseExtraRankPlayer("0", string.Empty, "16", -1, 1, "无名小英雄", 1, 0);
    private string rankRole;
    /// <summary>
    /// These keys are read by the JsonData factory. RankPlayerSet.paraseExtraRankList repeats the
    /// same literal strings, so a key renamed here must also be renamed there.
    /// </summary>
    private const string rankRoleMapkey = "avatarName";
    private const string deviceidMapkey = "deviceId";
    private const string headImageMapkey = "iconName";
    private const string idMapkey = "id";
    private const string levelMapkey = "level";
    private const string nameMapkey = "name";
    private const string rankIndexMapkey = "rankIndex";
    private const string rankScoreMapkey = "rankValue";

    public string RankRole
    {
        get {
            // The test value "random" gets the same result as the fallback at the end: "16".
            if (rankRole.Equals("random")) //测试数据的战士
            {
                return "16";
            }
            // Maps a raw role id to a short string. For example, "2000402" gives "7" and "2000403"
            // gives "6". Any id not listed falls through to "16".
            switch (rankRole)
            {
                case "2000101":
                    return "16";

                case "2000102":
                    return "18";

                case "2000103":
                    return "17";

                case "2000201":
                    return "1";

                case "2000301":
                    return "2";

                case "2000302":
                    return "3";

                case "2000303":
                    return "4";

                case "2000401":
                    return "5";

                case "2000402":
                    return "7";

                case "2000403":
                    return "6";

                case "2000501":
                    return "8";

                case "2000502":
                    return "10";

                case "2000503":
                    return "9";

                case "2000601":
                    return "11";

                case "2000701":
                    return "12";

                case "2000702":
                    return "13";

                case "2000801":
                    return "15";

                case "2000802":
                    return "14";
            }
            return "16";
        }
        set {
            this.rankRole = value;        
        }
    }
    public string deviceid;
    public string headImage;
    public int id;
    public int level;
    public string name;
    public int rankIndex;
    public int rankScore;
 

    /// <summary>
    /// Copies the arguments into a new instance as they are. The iconName argument is stored in
    /// headImage.
    /// </summary>
    public static ExtraDKSocialPlayer ParaseExtraRankPlayer(string rankRole, string deviceid, string iconName, int id, int level, string name, int rankIndex, int rankScore)
    {
        return new ExtraDKSocialPlayer()
        {
            rankRole = rankRole,
            deviceid = deviceid,
            headImage = iconName,
            id = id,
            level = level,
            name = name,
            rankIndex = rankIndex,
            rankScore = rankScore,
            
        };
    }

    public static ExtraDKSocialPlayer ParaseExtraRankPlayer(JsonData extraData)
    {
        // This initial value is overwritten on the next lines. Only the catch branch actually
        // returns the placeholder.
        ExtraDKSocialPlayer extraDKSocialPlayer = ExtraDKSocialPlayer.meaningless;
        try
        {
            extraDKSocialPlayer = new ExtraDKSocialPlayer();
            // Each cast throws if its key is missing or holds another type. The catch then returns
            // the placeholder instead of a partly filled object.
            extraDKSocialPlayer.rankRole = (string)extraData[rankRoleMapkey];
            extraDKSocialPlayer.deviceid = (string)extraData[deviceidMapkey];
            extraDKSocialPlayer.headImage = (string)extraData[headImageMapkey];
            extraDKSocialPlayer.id = (int)extraData[idMapkey];
            extraDKSocialPlayer.level = (int)extraData[levelMapkey];
            extraDKSocialPlayer.name = (string)extraData[nameMapkey];
            extraDKSocialPlayer.rankIndex = (int)extraData[rankIndexMapkey];
            extraDKSocialPlayer.rankScore = (int)extraData[rankScoreMapkey];
            return extraDKSocialPlayer;
        }
        catch
        {
            // The failure is logged only inside the Windows editor. On other platforms it is
            // silent.
            if (Application.platform == RuntimePlatform.WindowsEditor)
            {
                Debug.LogError("error pase");
            }
            return ExtraDKSocialPlayer.meaningless;
        }
    }

    public PhotoInfoUI.HeadImageEnum GetHeadImageEnum()
    {
        // A null or empty icon name gives HeadImage_XYY.
        if (string.IsNullOrEmpty(headImage))
        {
            return PhotoInfoUI.
                HeadImageEnum.HeadImage_XYY;
        }
        // Enum.Parse throws ArgumentException when the name is not a member of HeadImageEnum.
        return (PhotoInfoUI.HeadImageEnum)System.Enum.Parse(typeof(PhotoInfoUI.HeadImageEnum), headImage);
    }
    public PhotoInfoUI.RankRoleImageEnum GetRankRoleEnum()
    {
        // Parses the mapped numeric string. Enum.Parse accepts numeric strings, so "16" becomes
        // the enum value 16.
        return (PhotoInfoUI.RankRoleImageEnum)System.Enum.Parse(typeof(PhotoInfoUI.RankRoleImageEnum), RankRole);
    }
    private ExtraDKSocialPlayer()
    {
        
    }

}
