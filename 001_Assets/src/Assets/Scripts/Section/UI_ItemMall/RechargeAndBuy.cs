using System;

/// <summary>
/// Purchases paid with real money through the SMS billing ("duandai") or with gems:
/// recharges (HeroLoader.rechargeList) and clothes unlocks.
/// </summary>
public static class RechargeAndBuy
{
    /// <summary>Buys the recharge pack rechargeId (4002001-4002004); once paid, its stars or gems are given.</summary>
    public static void BuyItemByDuanDai(int rechargeId)
    {
        // An unknown id is only logged, and the SDK is never called.
        RechargeIcon recharge = HeroLoader.GetRechargeIconByRechargeId(rechargeId);
        if (recharge == null)
        {
            UnityEngine.Debug.LogError("RechargeAndBuy: no recharge " + rechargeId);
            return;
        }
        AndroidSDKManagerRemote sdk = SDKManager.instance;
        // The stars or gems are given only inside the success callback. No failure action is
        // passed, so a failed payment gives nothing.
        sdk.BuyAndroidItem(rechargeId.ToString(), recharge.price, delegate
        {
            GameSession.ProductItemCount(new SaveItemCount(recharge.buyItem.itemId, recharge.buyItem.count));
            UIPopManager.ShowWindow(WindowID.WindowID_TipsPop, new MessageBoxInfo()
            {
                content = "购买" + recharge.buyItem.count + "个" + HeroLoader.GetItemIconByItemId(recharge.buyItem.itemId).name + "成功"
            });
        }, null);
    }

    /// <summary>Unlocks clothesId for diamandCost gems; success runs once the gems are paid.</summary>
    public static void UnLockClothesByDiamand(int clothesId, int diamandCost, Action success)
    {
        // success runs only when ConsumeItemCount returns true. Otherwise nothing happens and no
        // callback fires.
        if (GameSession.ConsumeItemCount(new SaveItemCount(StaticResourceInfo.Item_Diamand_ID, diamandCost)))
        {
            if (success != null)
            {
                success();
            }
        }
    }

    /// <summary>Unlocks clothesId for price yuan through the SMS billing (billing code = the clothes id).</summary>
    public static void UnLockClothesByDuanDai(int clothesId, int price, Action success, Action failure)
    {
        AndroidSDKManagerRemote sdk = SDKManager.instance;
        // The billing code sent to the SDK is the clothes id as text.
        sdk.BuyAndroidItem(clothesId.ToString(), price, success, failure);
    }
}
