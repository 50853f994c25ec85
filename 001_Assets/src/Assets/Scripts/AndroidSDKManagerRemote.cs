/*
 * Purchase by id and price with a success callback and an optional failure callback, plus a
 * MoreGame call.
 */
using System;

interface AndroidSDKManagerRemote {
    void BuyAndroidItem(string smsId, double price, Action success, Action failure = null);
    void MoreGame();
}
