/*
 * Sends the game's account and data requests to the game server as encrypted form posts queued on
 * WWWLoadModelSet, and turns the encrypted JSON replies into game state. Request fields are
 * DES-encrypted with a key built from the device id. Replies are decrypted with the device id, and
 * a string flag "f" is checked before the payload "b" is used. Login or registration parses the
 * player and popup rules, then initializes the loading controllers whether or not the request
 * succeeded. The other requests fill province rules, recharge offers, event ranking, lucky-draw
 * results and popup rules, each with a fallback on failure.
 */
using LitJson;
using System;
using System.Collections.Generic;
using UnityEngine;
using DKPro;

public class LoginProxy : LoginProxyRemote {
    private LoginProxy() {
    }

    /// <summary>
    /// Returns a fresh object on every call, so allNetJson is not shared between callers;
    /// NetWorkProxy.Login uses one instance for its four requests.
    /// </summary>
    public static LoginProxy GetInstance() {
        return new LoginProxy();
    }

    /// <summary>
    /// Payload "b" of the last successful login or register reply, read by parasePN and
    /// parasePopUp.
    /// </summary>
    JsonData allNetJson;

    string registURL = "http://203.0.113.10:8080/xyy2_server/dk/user.register";
    string loginURL = "http://203.0.113.10:8080/xyy2_server/dk/user.login";

    /// <summary>
    /// A missing stored user id means the device has no account yet, so it registers instead of
    /// logging in.
    /// </summary>
    public void DoLogin() {
        if(IsFirstLogin()) {
            registAndLogin();
        }
        else {
            login();
        }
    }

    private void registAndLogin() {
        string deviceField = "deviceId";
        string accountType = "accountType";
        // The device id joined with the channel id is sent in clear and also serves as the DES key
        // for the encrypted field.
        string deviceIDAndQudao = NetConstants.GetDeviceID() + ":" + GameSession.qudaoId;
        string item2 = "101";

        bool b;
        string item2Encr = EncryptUtil.EncryptDES(item2, deviceIDAndQudao, out b);
        // If encryption fails, no request is queued and no callback runs, so loadLacalData is not
        // reached by this path.
        if(b) {
            WWWForm registForm = new WWWForm();
            registForm.AddField(deviceField, deviceIDAndQudao);
            registForm.AddField(accountType, item2Encr);

            WWWLoadModel loadModel = WWWLoadModel.GenerateInstance(registURL, registForm, registSuccess, registFailure);
            loadModel.SetWaitMe(2);
            WWWLoadModelSet.Instance.AddWWWLoadModel(loadModel);
        }
        else {
        }
    }

    private void registSuccess(WWW www) {
        // The success and failure callbacks of both register and login end in loadLacalData, so
        // controller setup continues even when the reply is missing or unparsable.
        paraseNetData(www);
        loadLacalData();
    }

    private void loadLacalData() {
        if(isOutdate()) {
            Application.Quit();
        }
        else {
            LoadingController.GetInstance().InitControllersServer();
        }
    }

    private static bool isOutdate() {
        return false;
    }

    private void paraseNetData(WWW www) {
        if(www != null) {
            // An empty reply body is ignored without touching player state.
            if(string.IsNullOrEmpty(www.text) ) {
                return;
            }
            // Replies are decrypted with the device id alone, whereas the register and login
            // requests use a key that also carries the channel id.
            string deviceIdKey = NetConstants.GetDeviceID();
            bool b;
            string netMessage = EncryptUtil.DecrptDES(www.text, deviceIdKey, out b);

            HDebug.Log(netMessage);

            if(b) {
                paraseGameNetData(netMessage);
            }
        }
        
    }

    private void paraseGameNetData(string allNetData) {
        try {
            // The flag is a JSON string such as "true"; bool.Parse throws on anything else. The
            // catch then logs and skips the rest, leaving NetWorkProxy.ParaseData false.
            string flag = (string)(JsonMapper.ToObject(allNetData)["f"]);
            if(bool.Parse(flag)) {
                allNetJson = JsonMapper.ToObject(allNetData)["b"];
                parasePN();
                // Checked after parasePN, so the user id written under KSessionUserID comes from
                // the player just parsed.
                if(IsFirstLogin() && DKSocialPlayer.IsPlayerValid( DKSocialPlayer.PlayerSelf)) {
                    clearFirstLoginFlag(DKSocialPlayer.PlayerSelf.UserId);
                }
                parasePopUp();
                NetWorkProxy.instance.ParaseOk(this);
            }
        }catch {
            HDebug.Log("paraseFailure");
        }
    }

    private void parasePN() {
        DKSocialPlayer originP = DKSocialPlayer.PlayerSelf;
        DKSocialPlayer parased = DKSocialPlayer.Parase(allNetJson);
        // An invalid parsed player leaves the current self player and the rank record unchanged.
        if ( DKSocialPlayer.IsPlayerValid(parased) ) {
            DKSocialPlayer.SetSelf(parased);
            MyRankRecordAction(parased);
        }else {
        }
    }

    private void parasePopUp() {
        try {
            // The popup value is a comma-separated list of integers. Any exception while reading
            // or converting it is swallowed, and the rule list is left as it was.
            if(allNetJson["popUp"] != null) {
                string rules = allNetJson["popUp"].ToString();
                ViewBaseData.getInstance().ChangeRuleList( MyMathUtil.GetIntList(rules, ',') );
            }
        }catch {
            
        }

    }

    private void MyRankRecordAction(DKSocialPlayer player) {
        // "null" is the sentinel for no saved history; MyRankMax defaults to 1.
        string originString = EncryptedPlayerPrefs.GetString("MyRankRecord", "null");
        int thisRank = player.CurrentRank;
        int maxRank = EncryptedPlayerPrefs.GetInt("MyRankMax", 1);
        // A record is added only when the current rank exceeds the best saved one. The new maximum
        // is saved before the record is built, so the early return on an empty rank list still
        // raises it.
        if(maxRank < thisRank) {
            EncryptedPlayerPrefs.SetInt("MyRankMax", thisRank);
            if (originString.Equals("null")) {
                int rankScoreI = 0;
                string userID = player.UserId;
                List<DKSocialPlayer> pSet = player.RanksSet.Rankplayers;
                if (pSet.Count == 0) {
                    return;
                }
                // rankNum is the user's 1-based position in the rank list, or 0 if absent. For
                // example, rank 3 with the user fifth in the list gives rankName "3" and rankNum
                // 5.
                for(int i = 0; i < pSet.Count; i++) {
                    if(pSet[i].UserId == userID ) {
                        rankScoreI = i + 1;
                        break;
                    }
                }

                List<MyRankRecord> recordWholes = new List<MyRankRecord>();
                MyRankRecord recordPerson = new MyRankRecord();
                recordPerson.rankName = player.CurrentRank + string.Empty;
                recordPerson.rankNum = rankScoreI;
                string timeFormatStr = "yyyy年MM月";
                DateTime daydate = DateTime.Now;
                int weekInMonth = getWeekNumInMonth(daydate);
                string weekStr = "第{0}周";
                // gainTime is the year and month followed by the week-of-month label, URL-escaped
                // before saving.
                recordPerson.gainTime = WWW.EscapeURL(daydate.ToString(timeFormatStr, System.Globalization.DateTimeFormatInfo.InvariantInfo) + 
                    string.Format(weekStr, weekInMonth));
                recordWholes.Add(recordPerson);
                EncryptedPlayerPrefs.SetString("MyRankRecord", JsonMapper.ToJson(recordWholes));
            }
            else {
                List<MyRankRecord> recordWholes = new List<MyRankRecord>();
                // Rebuilds the saved history field by field, then appends the new record, so each
                // rank increase adds one entry. A malformed saved string throws, and
                // paraseGameNetData's catch absorbs it.
                JsonData jd = JsonMapper.ToObject(originString);
                for(int j = 0; j < jd.Count; j++) {
                    JsonData one = jd[j];
                    MyRankRecord recordOne = new MyRankRecord();
                    string rankname = (string)one["rankName"];
                    int ranknum = (int)one["rankNum"];
                    string gaintime = (string)one["gainTime"];
                    recordOne.rankName = rankname;
                    recordOne.rankNum = ranknum;
                    recordOne.gainTime = gaintime;
                    recordWholes.Add(recordOne);
                }
                
                int rankScoreI = 0;
                // Here the user is matched by the stored user id, whereas the first branch matches
                // by player.UserId.
                string userID = NetConstants.GetUserID();
                List<DKSocialPlayer> pSet = player.RanksSet.Rankplayers;
                for (int i = 0; i < pSet.Count; i++) {
                    if (pSet[i].UserId == userID) {
                        rankScoreI = i + 1;
                        break;
                    }
                }
                MyRankRecord recordPerson = new MyRankRecord();
                recordPerson.rankName = player.CurrentRank + string.Empty;
                recordPerson.rankNum = rankScoreI;
                string timeFormatStr = "yyyy年MM月";
                DateTime daydate = DateTime.Now;
                int weekInMonth = getWeekNumInMonth(daydate);
                string weekStr = "第{0}周";
                recordPerson.gainTime = WWW.EscapeURL(daydate.ToString(timeFormatStr, System.Globalization.DateTimeFormatInfo.InvariantInfo) +
                    string.Format(weekStr, weekInMonth));
                recordWholes.Add(recordPerson);
                EncryptedPlayerPrefs.SetString("MyRankRecord", JsonMapper.ToJson(recordWholes));
            }
        }
    }

    /// <summary>
    /// Weeks start on Monday, and firstDaySpace is the number of days in the month's first,
    /// possibly partial, week. Example: a month starting on a Wednesday gives weekDay 3 and
    /// firstDaySpace 5. Day 10 gives dayInSpace 5, so 0 + 1 + 1 = week 2. Day 12 gives dayInSpace
    /// 7, so (1 - 1) + 1 + 1 = week 2. Day 13 is week 3.
    /// </summary>
    private int getWeekNumInMonth(DateTime daytime) {
        int day = daytime.Day;
        DateTime m = daytime.AddDays(1 - daytime.Day);
        // DayOfWeek counts Sunday as 0; the remap gives Monday 1 through Sunday 7.
        int weekDay = (int)m.DayOfWeek == 0 ? 7 : (int)m.DayOfWeek;
        int firstDaySpace = (7 - (weekDay - 1));
        int dayInSpace = day - firstDaySpace;
        // Days inside the first week are floored to 1 so that they land in week 1.
        dayInSpace = dayInSpace > 0 ? dayInSpace : 1;
        int weekNum = (dayInSpace % 7 == 0 ? (dayInSpace / 7 - 1) : dayInSpace / 7) + 1 + (day > firstDaySpace ? 1 : 0);
        return weekNum;
    }


    private void registFailure() {
        HDebug.Log("www Failure");
        loadLacalData();
    }

    private void login() {
        string deviceField = "deviceId";
        string userField = "userId";
        string deviceIDAndQudao = NetConstants.GetDeviceID() + ":" + GameSession.qudaoId;
        string userID = NetConstants.GetUserID();
        
        bool b;
        string userIDEncr = EncryptUtil.EncryptDES(userID, deviceIDAndQudao, out b);
        if(b) {
            WWWForm registForm = new WWWForm();
            registForm.AddField(deviceField, deviceIDAndQudao);
            registForm.AddField(userField, userIDEncr);

            WWWLoadModel loadModel = WWWLoadModel.GenerateInstance(loginURL, registForm, loginSuccess, loginFailure);
            loadModel.SetWaitMe(2);
            WWWLoadModelSet.Instance.AddWWWLoadModel(loadModel);
        }
    }

    private void loginSuccess(WWW www) {
        paraseNetData(www);
        loadLacalData();
    }

    private void loginFailure() {
        HDebug.Log("www Failure");
        loadLacalData();
    }

    /// <summary>
    /// First login means no stored user id; the rule and recharge requests also use this check to
    /// fall back at once.
    /// </summary>
    public static bool IsFirstLogin() {
        if(string.IsNullOrEmpty(NetConstants.GetUserID() )) {
            return true;
        }
        return false;
    }

    private void clearFirstLoginFlag(string playerId) {
        EncryptedPlayerPrefs.SetString("KSessionUserID", playerId);
    }

    public void RequestAndroidRules() {
        if(IsFirstLogin()) {
            // Without a user id, the request is skipped and the empty default rule set is
            // installed.
            rulesNoResponse();
            return;
        }
        string loginURLForAndroid = "http://203.0.113.10:8080/xyy2_server/dk/user.provincerule";
        string deviceField = "deviceId";
        string userField = "userId";
        string deviceIDKey = NetConstants.GetDeviceID();
        string userID = NetConstants.GetUserID();
        bool b;
        string userIDEncr = EncryptUtil.EncryptDES(userID, deviceIDKey, out b);
        if(b) {
            WWWForm registForm = new WWWForm();
            registForm.AddField(deviceField, deviceIDKey);
            registForm.AddField(userField, userIDEncr);

            WWWLoadModel loadModel = WWWLoadModel.GenerateInstance(loginURLForAndroid, registForm, getResponseSuccess, rulesNoResponse);
            WWWLoadModelSet.Instance.AddWWWLoadModel(loadModel);
        }
        else {
        }
    }

    private void getResponseSuccess(WWW www) {
        string deviceIdKey = NetConstants.GetDeviceID();
        bool b;
        string netMessage = EncryptUtil.DecrptDES(www.text, deviceIdKey, out b);

        HDebug.Log(netMessage);
        try {
            string flag = (string)(JsonMapper.ToObject(netMessage)["f"]);
            // A false flag assigns no rule set; only a parse exception or network failure installs
            // the empty one.
            if(bool.Parse(flag)) {
                RulesAndroidSet.RuleSet = new RulesAndroidSet(JsonMapper.ToObject(netMessage)["b"]);
            }
        }catch {
            rulesNoResponse();
        }
    }

    private void rulesNoResponse() {
        HDebug.Log("www Failure");
        RulesAndroidSet.RuleSet = new RulesAndroidSet(string.Empty);
    }

    public void RequestAndroidRecharge() {
        if(IsFirstLogin()) {
            rechargeNoresponse();
            return;
        }
        string rechargeURLForAndroid = "http://203.0.113.10:8080/xyy2_server/dk/user.chargeinfover";
        string deviceField = "deviceId";
        string userField = "userId";
        string rechargeVerField = "chargeVer";
        string deviceIDKey = NetConstants.GetDeviceID();
        string userID = NetConstants.GetUserID();
        // Semicolon-separated id,version pairs, all at version 0.
        string rechargeVers = "4001001,0;4001002,0;4001003,0;4001004,0;4001005,0;4002001,0;4002002,0;4002003,0;4002004,0";
        bool b, c;
        string userIDEncr = EncryptUtil.EncryptDES(userID, deviceIDKey, out b);
        string rechargeVerEncr = EncryptUtil.EncryptDES(rechargeVers, deviceIDKey, out c);
        // Both fields must encrypt; otherwise nothing is sent and neither callback runs.
        if(b && c) {

            WWWForm registForm = new WWWForm();
            registForm.AddField(deviceField, deviceIDKey);
            registForm.AddField(userField, userIDEncr);
            registForm.AddField(rechargeVerField, rechargeVerEncr);

            WWWLoadModel loadModel = WWWLoadModel.GenerateInstance(rechargeURLForAndroid, registForm, responseRecharge, rechargeNoresponse);
            WWWLoadModelSet.Instance.AddWWWLoadModel(loadModel);
        }
    }

    private void responseRecharge(WWW www) {
        DKRecharge entity = new DKRecharge();
        string deviceIdKey = NetConstants.GetDeviceID();
        bool b;
        string netMessage = EncryptUtil.DecrptDES(www.text, deviceIdKey, out b);
        HDebug.Log(netMessage);
        try {
            string flag = (string)(JsonMapper.ToObject(netMessage)["f"]);
            if(bool.Parse(flag)) {
                // The shared static lists are replaced before parsing, so a failure mid-loop
                // leaves them partly filled when the fallback runs.
                List<DKRecharge> normalSet = ExpandDKRecharge.normalList = new List<DKRecharge>();
                List<DKRecharge> bagSet = ExpandDKRecharge.bagList = new List<DKRecharge>();
                JsonData js = JsonMapper.ToObject(netMessage)["b"];
                for(int i = 0; i < js.Count; i++) {
                    JsonData oneJ = js[i];
                    DKRecharge one = new DKRecharge();
                    one.id = (int)oneJ["id"];
                    one.type = (int)oneJ["type"];
                    one.Expandstring1 = (string)oneJ["items"];
                    one.Expandstring2 = (string)oneJ["desc1"];
                    one.Expandstring3 = (string)oneJ["desc2"];
                    int discountI = (int)oneJ["discount"];
                    // A discount of 1..9 becomes a label such as "8折" with the DISCOUNTSALES tag;
                    // 0, or 10 and above, becomes "0" with OTHERSALES.
                    if(discountI < 10 && discountI > 0) {
                        one.discountStr = discountI + "折";
                        one.Expandstring4 = "DISCOUNTSALES";
                    }else {
                        one.discountStr = "0";
                        one.Expandstring4 = "OTHERSALES";
                    }
                    
                    one.Expandstring5 = (string)oneJ["startTime"] + "至" + (string)oneJ["endTime"];
                    // The items string is parsed into int key-value pairs using ';' and ',' as
                    // separators.
                    one.goods = MyMathUtil.GetDKKeyValueList<int, int>(one.Expandstring1, ';', ',');
                    // Type 2 goes to the normal list and every other type to the bag list.
                    if (one.type == 2) {
                        normalSet.Add(one);
                    }else {
                        bagSet.Add(one);
                    }
                }
                // Copy preparation starts only after a successful parse. A parse exception or
                // network failure starts NoCopyData instead, and a false flag starts neither.
                LoadingController.GetInstance().StartCoroutine( LoadingController.GetInstance().PrepareCopyRechargeData() );
            }
        }catch {
            rechargeNoresponse();
        }
       
    }

    private void rechargeNoresponse() {
        HDebug.Log("www Failure");
        LoadingController.GetInstance().StartCoroutine(LoadingController.GetInstance().NoCopyData());
    }

    public void RequestHuodongRank() {
        string url = "http://203.0.113.10:8080/xyy2_server/dk/user.activityscorerank";
        string deviceIdFlag = "deviceId";
        string userIdFlag = "userId";
        string deviceId = NetConstants.GetDeviceID();
        string userId = NetConstants.GetUserID();
        WWWForm registForm = new WWWForm();
        registForm.AddField(deviceIdFlag, NetConstants.GetDeviceID());
        // Unlike the requests above, this one checks neither first login nor the encryption
        // result, using the two-argument EncryptDES overload.
        registForm.AddField(userIdFlag, EncryptUtil.EncryptDES(NetConstants.GetUserID(), NetConstants.GetDeviceID()));
        
        WWWLoadModel loadModel = WWWLoadModel.GenerateInstance(url, registForm, responseHuodongRank, noneResponse);
        WWWLoadModelSet.Instance.AddWWWLoadModel(loadModel);
    }

    private void responseHuodongRank(WWW www) {
        string deviceIdKey = NetConstants.GetDeviceID();
        bool b;
        string netMessage = EncryptUtil.DecrptDES(www.text, deviceIdKey, out b);
        HDebug.Log(netMessage);
        string flag = (string)(JsonMapper.ToObject(netMessage)["f"]);
        Debug.Log(netMessage);
        try {
            if(bool.Parse(flag)) {
                JsonData js = JsonMapper.ToObject(netMessage)["b"];
                int leng = js.Count;
                List<ExtraDKSocialPlayer> entityRank = new List<ExtraDKSocialPlayer>(leng);
                // Each entry of "b" becomes one ranking player; a network failure installs an
                // empty list instead.
                for(int i = 0; i < leng; i++) {
                    JsonData oneP = js[i];
                    ExtraDKSocialPlayer one = ExtraDKSocialPlayer.ParaseExtraRankPlayer(oneP);
                    entityRank.Add(one);
                }
                HuodongRankView.HuodongRankPlayerSet = entityRank;
            }
        }catch {
        }
    }

    private void noneResponse() {
        HuodongRankView.HuodongRankPlayerSet = new List<ExtraDKSocialPlayer>();
    }

    public void RequestLuckDraw(string itemId) {
        string url = "http://203.0.113.10:8080/xyy2_server/dk/user.lotteryDraw";
        WWWForm registForm = new WWWForm();
        registForm.AddField("deviceId", NetConstants.GetDeviceID());
        registForm.AddField("userId", EncryptUtil.EncryptDES(NetConstants.GetUserID(), NetConstants.GetDeviceID()));
        registForm.AddField("item", EncryptUtil.EncryptDES(itemId, NetConstants.GetDeviceID()));

        WWWLoadModel loadModel = WWWLoadModel.GenerateInstance(url, registForm, responseLuckDraw, noResponseLuckDraw);
        WWWLoadModelSet.Instance.AddWWWLoadModel(loadModel);
    }

    private void responseLuckDraw(WWW www) {
        string deviceIdKey = NetConstants.GetDeviceID();
        bool b;
        string netMessage = EncryptUtil.DecrptDES(www.text, deviceIdKey, out b);
        try {
            string flag = (string)(JsonMapper.ToObject(netMessage)["f"]);
            // Only the exact string "true" reports success. Any other flag, parse error or network
            // failure reports false, and nothing is reported when the wheel has no instance.
            if(flag == "true") {
                if(Xingyunzhuangpan.GetInstance() != null) {
                    Xingyunzhuangpan.GetInstance().Resoult(true);
                }
            }else {
                if(Xingyunzhuangpan.GetInstance() != null) {
                    Xingyunzhuangpan.GetInstance().Resoult(false);
                }
            }
        }catch {
            if(Xingyunzhuangpan.GetInstance() != null) {
                Xingyunzhuangpan.GetInstance().Resoult(false);
            }
        }
    }

    private void noResponseLuckDraw() {
        Debug.Log("no responseLuckDraw");
        if(Xingyunzhuangpan.GetInstance() != null) {
            Xingyunzhuangpan.GetInstance().Resoult(false);
        }
    }

    public void NewPopRules() {
        string url = "http://203.0.113.10:8080/xyy2_server/dk/user.getVersionData";
        WWWForm registForm = new WWWForm();
        registForm.AddField("deviceId", NetConstants.GetDeviceID());
        registForm.AddField("ver", EncryptUtil.EncryptDES(GameSession.version, NetConstants.GetDeviceID()));

        WWWLoadModel loadModel = WWWLoadModel.GenerateInstance(url, registForm, responseNewPopRules, noResponseNewPopRules);
        WWWLoadModelSet.Instance.AddWWWLoadModel(loadModel);
    }

    private void responseNewPopRules(WWW www) {
        string deviceIdKey = NetConstants.GetDeviceID();
        bool b;
        string netMessage = EncryptUtil.DecrptDES(www.text, deviceIdKey, out b);
        // The decrypted text is passed on without checking the decryption result; a network
        // failure passes an empty string.
        PopRulesManager.GetInstance().setup(netMessage);
    }

    private void noResponseNewPopRules() {
        Debug.Log("no ResponseNewPopRules");
        PopRulesManager.GetInstance().setup(string.Empty);
    }
}
