/*
 * Holds the request settings and the locally stored identity. UploadProxy builds each URL it
 * queues as ServerandPort plus one of the path constants here. It reads the device and user IDs
 * through the two static helpers. GetDeviceID creates a device ID once and then keeps returning
 * the copy stored in EncryptedPlayerPrefs. GetUserID only reads whatever is stored under
 * KSessionUserID, so that value has to be saved somewhere else first.
 */
using UnityEngine;
public class NetConstants {

    public const string WWWFailure = "www Failure";

    public const string WWWSuccess = "www Success";

    public const string NetDataKey = "b";

    public const string ParaseFailure = "paraseFailure";

    public const string NetFlagKey = "f";

    public const string NetPopUpKey = "popUp";

    public const string ServerandPort = "http://203.0.113.10:8080/xyy2_server/dk";

    public static string testServerandPort = "http://203.0.113.11:8080/XYY/dk";

    public static string Interface1 = "/user.register";
    public static string Interface2 = "/user.login";
    public static string Interface3 = "/user.update.info";
    public static string Interface4 = "/user.update.username";
    public static string Interface5 = "";


    /// <summary>
    /// These are the keys used with EncryptedPlayerPrefs. Renaming KSeesionDeviceID would orphan
    /// the stored device ID, and the next GetDeviceID call would then generate and store a new one.
    /// </summary>
    public const string KSessionUserID = "KSessionUserID";

    public const string KSeesionDeviceID = "KSeesionDeviceID";

    public const string IRegist = "/user.register";

    public const string ILogin = "/user.login";

    public const string IUpdateScore = "/user.update.info";

    public const string IUpdateName = "/user.update.username";

    public const string IUpdateRankReward = "/user.update.rankReward";

    public const string ILookupFriends = "/friend.getApplyFriends";

    public const string IMakeFriends = "/friend.apply";

    public const string IConfirmFriends = "/friend.confirm";

    public const string IRejectFriends = "/friend.reject";

    public const string IRemoveFriends = "/friend.delete";

    public const string ISendFriendsGift = "/gift.send";

    public const string IConfirmGift = "/gift.confirm";

    public const string IUpdateUI = "/user.update.playerIcon";

    public const string IUpdateLevel = "/user.update.playerLevel";

    public const string IConfirmGiftCode = "/user.getCDKey";

    public const string IProvincerule = "/user.provincerule";

    public const string IChargeInfo = "/user.chargeinfover";

    public const string IBuyWare = "/user.buyWare";

    public const string IUpdateTelphone = "/user.update.telphone";

    public const string IHuodongRank = "/user.activityscorerank";

    public const string ILuckDraw = "/user.lotteryDraw";

    public const string INewPopRules = "/user.getVersionData";


    public static string GetDeviceID()
    {
        // The ID is created lazily. A missing or empty stored value triggers generation, so the
        // first call on a device writes the ID and later calls return that same string.
        string deviceID = EncryptedPlayerPrefs.GetString(KSeesionDeviceID);
        if (string.IsNullOrEmpty(deviceID))
        {
            string newDevice = SystemInfo.deviceUniqueIdentifier;
            // A generated ID is the platform identifier with the literal "101" appended.
            newDevice = newDevice + "101";

            EncryptedPlayerPrefs.SetString(KSeesionDeviceID, newDevice);
            return newDevice;
        }

        return deviceID;
    }

    public static string GetUserID()
    {
        // The stored value is returned as is. DoUploadScore treats an empty result as "no user ID
        // yet".
        return EncryptedPlayerPrefs.GetString(KSessionUserID);
    }
 
}
