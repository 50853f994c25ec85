/*
 * Queues encrypted HTTP form requests for score, profile, friend, gift, purchase and phone
 * updates. Each method reads the device and user IDs from NetConstants and encrypts its payload
 * values with EncryptUtil.EncryptDES, passing the device ID as the second argument. It then adds
 * the device ID itself in plain text under "deviceId" and hands the form to
 * WWWLoadModelSet.Instance, which sends queued requests one at a time. Most methods check the out
 * flag of every EncryptDES call and silently queue nothing if any flag is false. Callbacks are
 * forwarded to WWWLoadModel, so results arrive later from the WWWLoadModelSet coroutine; methods
 * that pass null are never told the outcome.
 */
using UnityEngine;
using System.Text;

public class UploadProxy : UploadProxyRemote
{

    /// <summary>
    /// The constructor is private, so instances come only from GetInstance.
    /// </summary>
    private UploadProxy()
    {

    }

    /// <summary>
    /// Returns a fresh object on every call rather than a cached one.
    /// </summary>
    public static UploadProxy GetInstance()
    {
        return new UploadProxy();
    }
    /// <summary>
    /// 上传个人信息
    /// </summary>
    /// <param name="newscore"></param>
    public void DoUploadScore(int newscore)
    {
        // Sends the player's weekly best as JSON in one encrypted "data" field. No callbacks are
        // attached, so the caller never learns whether the upload arrived.
        string serverandport = NetConstants.ServerandPort + NetConstants.IUpdateScore;
        WWWForm form = new WWWForm();
        string deviceidkey = "deviceId";
        string dataName = "data";
        string deviceID = NetConstants.GetDeviceID();

        form.AddField(deviceidkey, deviceID);


        // The uploaded score never drops below the stored weekly top. With WeekTopScore 120,
        // newscore 95 gives "120" and newscore 150 gives "150". A player for whom IsPlayerCheat
        // returns true uploads "0" instead.
        string score = System.Math.Max(DKSocialPlayer.PlayerSelf.WeekTopScore, newscore) + string.Empty;
        if (DKSocialPlayer.PlayerSelf.IsPlayerCheat())
        {
            score = "0";
        }
        string playerName = GameSession.GetPlayerInfo().playerName;
        string playerQ = GameSession.CurSelectClothesId + string.Empty;
        // RankClothesId is set to the current outfit even when encryption fails and nothing is
        // sent.
        GameSession.RankClothesId = GameSession.CurSelectClothesId;

        string smh = "\"";
        string splittab = ":";
        string spiltankong = ",";
        // Builds the JSON by hand, for example {"id":"u1","ws":120,"a":"Name","q":"3"}. The score
        // is written unquoted as a number, the other values as quoted strings, and each value is
        // inserted exactly as it is.
        StringBuilder data = new StringBuilder();
        data.Append("{");

        data.Append(smh);
        data.Append("id");
        data.Append(smh);

        data.Append(splittab);

        data.Append(smh);
        data.Append(NetConstants.GetUserID());
        data.Append(smh);


        data.Append(spiltankong);

        data.Append(smh);
        data.Append("ws");
        data.Append(smh);

        data.Append(splittab);
        data.Append(score);

        data.Append(spiltankong);
        data.Append(smh);
        data.Append("a");
        data.Append(smh);

        data.Append(splittab);
        data.Append(smh);
        data.Append(playerName);
        data.Append(smh);

        data.Append(spiltankong);
        data.Append(smh);
        data.Append("q");
        data.Append(smh);

        data.Append(splittab);
        data.Append(smh);
        data.Append(playerQ);
        data.Append(smh);

        // When the stored user ID is empty, "id" goes out as "" and an extra "accoutType" pair
        // holding the same "101" literal used for device IDs is added before the closing brace.
        if (NetConstants.GetUserID() == string.Empty)
        {
            data.Append(spiltankong);
            data.Append(smh);
            data.Append("accoutType");
            data.Append(smh);
            data.Append(splittab);
            data.Append(smh);
            data.Append("101");
            data.Append(smh);
        }
       
        data.Append("}");

        bool flag;
        // The whole JSON string is encrypted as one value, while the device ID travels in plain
        // text next to it in the form.
        string finalData = EncryptUtil.EncryptDES(data.ToString(), deviceID, out flag);


        if (flag)
        {
            form.AddField(dataName, finalData);
            WWWLoadModel model = WWWLoadModel.GenerateInstance(serverandport, form,null,null);
            WWWLoadModelSet.Instance.AddWWWLoadModel(model);
           
        }

    }

    public void DoUploadName(string newName)
    {
        // The local NickName changes first, whether or not the request is queued afterwards.
        DKSocialPlayer.PlayerSelf.NickName = newName;
        string serverandport = NetConstants.ServerandPort + NetConstants.IUpdateName;
        string deviceidkey = "deviceId";
        string uidKey = "userId";
        string nameKey = "userName";
        
        WWWForm form = new WWWForm();


        string deviceID = NetConstants.GetDeviceID();
        string uid = NetConstants.GetUserID();
        string nextName = newName;

        bool flag1;
        bool flag2;

        // User ID and new name are encrypted separately and sent as two form fields. Both out
        // flags must be true, or nothing is queued.
        string udata = EncryptUtil.EncryptDES(uid, deviceID, out flag1);
        string ndata = EncryptUtil.EncryptDES(nextName, deviceID, out flag2);

        if (flag1 && flag2)
        {
            form.AddField(deviceidkey, deviceID);
            form.AddField(uidKey, udata);
            form.AddField(nameKey, ndata);
            WWWLoadModel model = WWWLoadModel.GenerateInstance(serverandport, form, null, null);
            WWWLoadModelSet.Instance.AddWWWLoadModel(model);
        }
    }
    /// <summary>
    /// Sends the same userId/userName request as DoUploadName but leaves
    /// DKSocialPlayer.PlayerSelf.NickName unchanged.
    /// </summary>
    public void DoUploadName_lanrivio(string newName)
    {
        string serverandport = NetConstants.ServerandPort + NetConstants.IUpdateName;
        string deviceidkey = "deviceId";
        string uidKey = "userId";
        string nameKey = "userName";

        WWWForm form = new WWWForm();


        string deviceID = NetConstants.GetDeviceID();
        string uid = NetConstants.GetUserID();
        string nextName = newName;

        bool flag1;
        bool flag2;

        string udata = EncryptUtil.EncryptDES(uid, deviceID, out flag1);
        string ndata = EncryptUtil.EncryptDES(nextName, deviceID, out flag2);

        if (flag1 && flag2)
        {
            form.AddField(deviceidkey, deviceID);
            form.AddField(uidKey, udata);
            form.AddField(nameKey, ndata);
            WWWLoadModel model = WWWLoadModel.GenerateInstance(serverandport, form, null, null);
            WWWLoadModelSet.Instance.AddWWWLoadModel(model);
        }
    }



    /// <summary>
    /// Sends a friend request from the stored user ID to friendid, as separately encrypted userId
    /// and friendId fields. successAction and failAction are passed on to the queued model.
    /// </summary>
    public void DoMakeFriends(string friendid,WWWLoadModel.WWWLoadComplete successAction,WWWLoadModel.WWWLoadFailure failAction)
    {
        string serverandport = NetConstants.ServerandPort + NetConstants.IMakeFriends;
        string deviceidkey = "deviceId";
        string useridkey = "userId";
        string friendidkey = "friendId";
        WWWForm form = new WWWForm();


        string deviceID = NetConstants.GetDeviceID();
        string uid = NetConstants.GetUserID();
        string nid = friendid;

        bool flag1;
        bool flag2;
        string udata = EncryptUtil.EncryptDES(uid, deviceID, out flag1);
        string ndata = EncryptUtil.EncryptDES(nid, deviceID, out flag2);



        if (flag2 && flag2)
        {
            form.AddField(deviceidkey, deviceID);
            form.AddField(useridkey, udata);
            form.AddField(friendidkey, ndata);
            WWWLoadModel model = WWWLoadModel.GenerateInstance(serverandport, form, successAction, failAction);
            WWWLoadModelSet.Instance.AddWWWLoadModel(model);
        }
    }

    /// <summary>
    /// This overload encrypts only the given friendID into the "id" field; no user ID is sent.
    /// </summary>
    public void DoConfirmFriends(string friendID, WWWLoadModel.WWWLoadComplete successAction, WWWLoadModel.WWWLoadFailure failAction)
    {
        string serverandport = NetConstants.ServerandPort + NetConstants.IConfirmFriends;
        WWWForm form = new WWWForm();
        string keyData = "id";
        string keyID = "deviceId";
        string deviceID = NetConstants.GetDeviceID();
        bool flag;
        string ndata = EncryptUtil.EncryptDES(friendID, deviceID, out flag);


        if (flag)
        {
            form.AddField(keyID, deviceID);
            form.AddField(keyData, ndata);
            WWWLoadModel model = WWWLoadModel.GenerateInstance(serverandport, form, successAction, failAction);
            WWWLoadModelSet.Instance.AddWWWLoadModel(model);
        }
    }


    /// <summary>
    /// This overload puts an encrypted JSON object in the "id" field instead of a bare ID. Fields:
    /// msg.tableid as tableId, the local player as userid, msg.userid as applyUserid. Example:
    /// {"tableId":"7","userid":"u1","applyUserid":"u2"}.
    /// </summary>
    public void DoConfirmFriends(ApplyFriendsMsg msg, WWWLoadModel.WWWLoadComplete successAction, WWWLoadModel.WWWLoadFailure failAction)
    {
        string serverandport = NetConstants.ServerandPort + NetConstants.IConfirmFriends;
        WWWForm form = new WWWForm();
        string keyData = "id";
        string keyID = "deviceId";
        string deviceID = NetConstants.GetDeviceID();
        string json = "\"";
        string spInfo = "{" + json +
            "tableId" + json + ":" + json + msg.tableid + json + "," + json +
            "userid" + json + ":" + json + DKSocialPlayer.PlayerSelf.UserId + json + "," + json +
            "applyUserid" + json + ":" + json + msg.userid + json
            + "}";
        bool flag;
        string ndata = EncryptUtil.EncryptDES(spInfo, deviceID, out flag);

        if (flag)
        {
            form.AddField(keyID, deviceID);
            form.AddField(keyData, ndata);
            WWWLoadModel model = WWWLoadModel.GenerateInstance(serverandport, form, successAction, failAction);
            WWWLoadModelSet.Instance.AddWWWLoadModel(model);
        }
    }

    /// <summary>
    /// Same request shape as the string overload of DoConfirmFriends (the friendID encrypted under
    /// "id"), sent to the reject path instead.
    /// </summary>
    public void DoRejectFriends(string friendID, WWWLoadModel.WWWLoadComplete successAction, WWWLoadModel.WWWLoadFailure failAction)
    {
        string serverandport = NetConstants.ServerandPort + NetConstants.IRejectFriends;
        WWWForm form = new WWWForm();
        string keyData = "id";
        string keyID = "deviceId";
        string deviceID = NetConstants.GetDeviceID();
        bool flag;
        string ndata = EncryptUtil.EncryptDES(friendID, deviceID, out flag);

        if (flag)
        {
            form.AddField(keyID, deviceID);
            form.AddField(keyData, ndata);
            WWWLoadModel model = WWWLoadModel.GenerateInstance(serverandport, form, successAction, failAction);
            WWWLoadModelSet.Instance.AddWWWLoadModel(model);
        }
    }
    /// <summary>
    /// Encrypts both the stored user ID and friendsid; the form is created only after both
    /// encryptions report success.
    /// </summary>
    public void DoRemoveFriends(string friendsid, WWWLoadModel.WWWLoadComplete successAction, WWWLoadModel.WWWLoadFailure failAction)
    {
        string serverandport = NetConstants.ServerandPort + NetConstants.IRemoveFriends;

        string deviceKey = "deviceId";
        string deviceId = NetConstants.GetDeviceID();

        string userKey = "userId";
        string userid = NetConstants.GetUserID();
        bool flag1;
        string udata = EncryptUtil.EncryptDES(userid, deviceId, out flag1);


        string friendidKey = "friendId";
        bool flag2;
        string friendsData = EncryptUtil.EncryptDES(friendsid, deviceId, out flag2);

        if (flag2 && flag1)
        {
            WWWForm form = new WWWForm();
            form.AddField(deviceKey, deviceId);
            form.AddField(userKey, udata);
            form.AddField(friendidKey, friendsData);

            WWWLoadModel model = WWWLoadModel.GenerateInstance(serverandport, form, successAction, failAction);
            WWWLoadModelSet.Instance.AddWWWLoadModel(model);
        }




    }

    /// <summary>
    /// Three values are encrypted separately: the sender read from storage, and the receiver and
    /// gift ID from the caller. All three must succeed, and a failure in any one drops the gift
    /// without notice.
    /// </summary>
    public void DoSendGift(string toUId, string giftId, WWWLoadModel.WWWLoadComplete success, WWWLoadModel.WWWLoadFailure failure)
    {
        string serverandport = NetConstants.ServerandPort + NetConstants.ISendFriendsGift;




        //uid from
        string deviceKey = "deviceId";
        string deviceId = NetConstants.GetDeviceID();

        string fromkey = "useridFrom";
        string fromid = NetConstants.GetUserID();
        bool flag1;
        string fromdata = EncryptUtil.EncryptDES(fromid, deviceId, out flag1);






        //uid to
        string toKey = "useridTo";
        bool flag2;
        string toData = EncryptUtil.EncryptDES(toUId, deviceId, out flag2);


        //giftid
        string kID = "giftid";
        bool flag3;
        string giftdata = EncryptUtil.EncryptDES(giftId, deviceId, out flag3);


        if (flag1 && flag2 && flag3)
        {

            WWWForm form = new WWWForm();
            form.AddField(deviceKey, deviceId);
            form.AddField(fromkey, fromdata);
            form.AddField(toKey, toData);
            form.AddField(kID, giftdata);
            WWWLoadModel model = WWWLoadModel.GenerateInstance(serverandport, form, success, failure);
            WWWLoadModelSet.Instance.AddWWWLoadModel(model);
        }

    }
    public void DoConfirmGift(string gf, WWWLoadModel.WWWLoadComplete success, WWWLoadModel.WWWLoadFailure failure)
    {
        string serverandport = NetConstants.ServerandPort + NetConstants.IConfirmGift;
        string deviceKey = "deviceId";
        string deviceId = NetConstants.GetDeviceID();
        string giftId = "giftId";


        bool flag;
        string json = "\"";
        string spInfo = "{" + json +
            "userid_from" + json + ":" + json + "fromid" + json + "," + json +
            "userid_to" + json + ":" + json + "toid" + json +
            "}";
        string id = EncryptUtil.EncryptDES(spInfo, deviceId, out flag);
        if (flag)
        {

            WWWForm form = new WWWForm();
            form.AddField(deviceKey, deviceId);
            form.AddField(giftId, id);
            WWWLoadModel model = WWWLoadModel.GenerateInstance(serverandport, form, success, failure);
            WWWLoadModelSet.Instance.AddWWWLoadModel(model);
        }
    }

    /// <summary>
    /// Confirms a gift received from aFriend. The encrypted JSON names the friend's UserId as
    /// userid_from and the local player as userid_to, and it is sent under the "giftId" form key.
    /// Example: {"userid_from":"u2","userid_to":"u1"}.
    /// </summary>
    public void DoConfirmGift(DKSocialPlayer aFriend, WWWLoadModel.WWWLoadComplete success, WWWLoadModel.WWWLoadFailure failure)
    {
        string serverandport = NetConstants.ServerandPort + NetConstants.IConfirmGift;
        string deviceKey = "deviceId";
        string deviceId = NetConstants.GetDeviceID();
        string giftId = "giftId";

        bool flag;
        string json = "\"";
        string spInfo = "{" + json +
            "userid_from" + json + ":" + json + aFriend.UserId + json + "," + json +
            "userid_to" + json + ":" + json + DKSocialPlayer.PlayerSelf.UserId + json +
            "}";
        string id = EncryptUtil.EncryptDES(spInfo, deviceId, out flag);
        if (flag)
        {

            WWWForm form = new WWWForm();
            form.AddField(deviceKey, deviceId);
            form.AddField(giftId, id);
            WWWLoadModel model = WWWLoadModel.GenerateInstance(serverandport, form, success, failure);
            WWWLoadModelSet.Instance.AddWWWLoadModel(model);
        }
    }
    /// <summary>
    /// The only payload is the encrypted stored user ID, sent next to the plain device ID.
    /// </summary>
    public void DoUpdateRankReward(WWWLoadModel.WWWLoadComplete successAction, WWWLoadModel.WWWLoadFailure failAction)
    {
        string serverandport = NetConstants.ServerandPort + NetConstants.IUpdateRankReward;
        string deviceKey = "deviceId";
        string deviceId = NetConstants.GetDeviceID();
        string userKey = "userId";
        string userid = NetConstants.GetUserID();
        bool flag1;
        string udata = EncryptUtil.EncryptDES(userid, deviceId, out flag1);


        WWWForm form = new WWWForm();
        if (flag1)
        {
            form.AddField(deviceKey, deviceId);
            form.AddField(userKey, udata);
            WWWLoadModel model = WWWLoadModel.GenerateInstance(serverandport, form, successAction, failAction);
            WWWLoadModelSet.Instance.AddWWWLoadModel(model);
        }
    }

    /// <summary>
    /// Sends the icon value ui under "icon" and logs the URL and the raw ui value through
    /// HDebug.Log before queuing. No callbacks are attached.
    /// </summary>
    public void DoUpdateUI(string ui)
    {
        string serverandport = NetConstants.ServerandPort + NetConstants.IUpdateUI;
        string deviceKey = "deviceId";
        string deviceId = NetConstants.GetDeviceID();
        string userKey = "userId";
        string userid = NetConstants.GetUserID();
        string iconKey = "icon";
        bool flag1;
        string udata = EncryptUtil.EncryptDES(userid, deviceId, out flag1);
        bool flag2;
        string idata = EncryptUtil.EncryptDES(ui, deviceId, out flag2);
        if (flag2 && flag1)
        {
            WWWForm form = new WWWForm();
            form.AddField(deviceKey, deviceId);
            form.AddField(userKey, udata);
            form.AddField(iconKey, idata);
            HDebug.Log(serverandport);
            HDebug.Log(ui);
            WWWLoadModel model = WWWLoadModel.GenerateInstance(serverandport, form, null, null);
            WWWLoadModelSet.Instance.AddWWWLoadModel(model);
        }
    }

    /// <summary>
    /// The level is turned into decimal text before encryption, so 12 becomes "12". It is sent
    /// under the "level" key, which is held in a variable named iconKey.
    /// </summary>
    public void DoUpdateLevel(int level)
    {
        string serverandport = NetConstants.ServerandPort + NetConstants.IUpdateLevel;
        string deviceKey = "deviceId";
        string deviceId = NetConstants.GetDeviceID();
        string userKey = "userId";
        string userid = NetConstants.GetUserID();
        string iconKey = "level";
        bool flag1;
        string udata = EncryptUtil.EncryptDES(userid, deviceId, out flag1);
        bool flag2;
        string idata = EncryptUtil.EncryptDES(level + string.Empty, deviceId, out flag2);
        if (flag2 && flag1)
        {
            WWWForm form = new WWWForm();
            form.AddField(deviceKey, deviceId);
            form.AddField(userKey, udata);
            form.AddField(iconKey, idata);
            WWWLoadModel model = WWWLoadModel.GenerateInstance(serverandport, form, null, null);
            WWWLoadModelSet.Instance.AddWWWLoadModel(model);
        }
    }

    /// <summary>
    /// The CDKey is added as typed, without encryption, unlike the other fields. The encrypted user
    /// ID and the encrypted AccountType (sent as "activity_platform") must both succeed first.
    /// </summary>
    public void DoConfirmInputGiftCode(string cdKey, WWWLoadModel.WWWLoadComplete successAction, WWWLoadModel.WWWLoadFailure failAction)
    {
        string serverandport = NetConstants.ServerandPort + NetConstants.IConfirmGiftCode;
        string deviceKey = "deviceId";
        string deviceId = NetConstants.GetDeviceID();
        string userKey = "userId";
        bool flag1;
        string udata = EncryptUtil.EncryptDES(NetConstants.GetUserID(), deviceId, out flag1);
        bool flag2;
        string pfkey = "activity_platform";
        string pfdata = EncryptUtil.EncryptDES(DKSocialPlayer.PlayerSelf.AccountType, deviceId, out flag2);
        string gckey = "CDKey";
        string gcdata = cdKey;
        if (flag1 && flag2)
        {
            WWWForm form = new WWWForm();
            form.AddField(deviceKey, deviceId);
            form.AddField(userKey, udata);
            form.AddField(pfkey, pfdata);
            form.AddField(gckey, gcdata);
            WWWLoadModel model = WWWLoadModel.GenerateInstance(serverandport, form, successAction, failAction);
            WWWLoadModelSet.Instance.AddWWWLoadModel(model);
        }
    }

    public void DoConfirmResetWeekScore()
    {
        string serverandport = NetConstants.ServerandPort + "";
    }

    /// <summary>
    /// Uses the EncryptDES overload that has no out flag, so the request is queued with whatever
    /// string that call returns.
    /// </summary>
    public void DoUploadAndroidBuyResult(AndroidBuyResult result)
    {
        string serverandport = NetConstants.ServerandPort + NetConstants.IBuyWare;
        string deviceKey = "deviceId";
        string deviceId = NetConstants.GetDeviceID();
        string dataKey = "buyRecord";
        string smh = "\"";
        // Example: user "u1", smsconstantid "item1", smstype 2 and priceFen 600 give
        // {"userId":"u1","buyItem":"item1","platform":2,"price":600}. platform and price are
        // written unquoted.
        string dataStr = "{" + smh + "userId" + smh + ":" + smh + NetConstants.GetUserID() + smh + ","
            + smh + "buyItem" + smh + ":" + smh + result.smsconstantid + smh + ","
            + smh + "platform" + smh + ":" + result.smstype + ","
            + smh + "price" + smh + ":" + result.priceFen + "}";

        string dataEn = EncryptUtil.EncryptDES(dataStr, deviceId);
        WWWForm form = new WWWForm();
        form.AddField(deviceKey, deviceId);
        form.AddField(dataKey, dataEn);
        WWWLoadModel model = WWWLoadModel.GenerateInstance(serverandport, form, null, null);
        WWWLoadModelSet.Instance.AddWWWLoadModel(model);
    }

    public void DoUpdateTelephone(string telphone, WWWLoadModel.WWWLoadComplete successAction, WWWLoadModel.WWWLoadFailure failAction)
    {
        try
        {
            // double.Parse serves only as a numeric check; its result is not used. "12345" passes,
            // while "abc", "" or null throws and the catch shows an alert instead of sending. An
            // exception anywhere later in the try block leads to the same alert.
            double test = double.Parse(telphone);
            string serverandport = NetConstants.ServerandPort + NetConstants.IUpdateTelphone;
            string deviceKey = "deviceId";
            string deviceId = NetConstants.GetDeviceID();
            string userKey = "userId";
            string userValue = EncryptUtil.EncryptDES(NetConstants.GetUserID(), deviceId);
            string telKey = "telphone";
            string telValue = EncryptUtil.EncryptDES(telphone, deviceId);

            WWWForm form = new WWWForm();
            form.AddField(deviceKey, deviceId);
            form.AddField(userKey, userValue);
            form.AddField(telKey, telValue);
            WWWLoadModel model = WWWLoadModel.GenerateInstance(serverandport, form, successAction, failAction);
            WWWLoadModelSet.Instance.AddWWWLoadModel(model);
        }
        catch
        {
            // The popup carries a warning title and a message saying the phone number is invalid
            // and must be entered again, shown through UIPopManager.
            MessageBoxInfo info = new MessageBoxInfo();
            MessageBoxInfo info2 = info;
            info2.title = "警告";
            info2.content = "非法的手机号码，请重新输入";
            info = info2;
            UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, new object[] { info });
        }
    }
}
