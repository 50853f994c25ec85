/*
 * Contract for sending player changes and social actions. Calls for score, name, UI, level,
 * week-score reset and Android purchase results return void and take no callbacks, so callers get
 * no completion hook. Calls for friends, gifts, rank rewards, gift codes and the telephone number
 * take a WWWLoadModel completion delegate and a failure delegate.
 */
using System;
using DKPro;

interface UploadProxyRemote {
    void DoUploadScore (int newscore);
    void DoUploadName (String newName);
    void DoUpdateUI(string ui);
    void DoUpdateLevel(int level);
    /// <summary>
    /// Most friend calls name the other player by a string id. DoConfirmFriends takes the whole
    /// ApplyFriendsMsg and DoConfirmGift takes the DKSocialPlayer instead.
    /// </summary>
    void DoMakeFriends(string friendID, WWWLoadModel.WWWLoadComplete successAction, WWWLoadModel.WWWLoadFailure failAction);
    void DoConfirmFriends(ApplyFriendsMsg msg, WWWLoadModel.WWWLoadComplete successAction, WWWLoadModel.WWWLoadFailure failAction);
    void DoRejectFriends(string friendID, WWWLoadModel.WWWLoadComplete successAction, WWWLoadModel.WWWLoadFailure failAction);
    void DoRemoveFriends(string friendID, WWWLoadModel.WWWLoadComplete successAction, WWWLoadModel.WWWLoadFailure failAction);
    void DoSendGift(string toUId, string giftId, WWWLoadModel.WWWLoadComplete success, WWWLoadModel.WWWLoadFailure failure);
    void DoConfirmGift(DKSocialPlayer aFriend, WWWLoadModel.WWWLoadComplete success, WWWLoadModel.WWWLoadFailure failure);
    void DoUpdateRankReward(WWWLoadModel.WWWLoadComplete successAction, WWWLoadModel.WWWLoadFailure failAction);
    void DoConfirmInputGiftCode(string CDKey, WWWLoadModel.WWWLoadComplete successAction, WWWLoadModel.WWWLoadFailure failAction);
    void DoConfirmResetWeekScore();
    void DoUploadAndroidBuyResult(AndroidBuyResult result);
    void DoUpdateTelephone(string telphone, WWWLoadModel.WWWLoadComplete successAction, WWWLoadModel.WWWLoadFailure failAction);
}
