/*
 * Gift bag window with star, diamond and horn sale texts filled through ExpandDKRecharge.BagUI.
 * Opening and buying each log an event, and buying charges product code 4001001 through the
 * Android SDK bridge at the entry's price. Success grants and hides via the base, then shows a
 * success alert and logs the result; failure or cancel only logs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MYYBagView : GiftBagView
{
	public Text descText;
	public Text moneyText;

	public Text moreStarSales;
	public Text moreDiamondSales;
	public Text moreHaojiaoSales;

    public Sales disCountSale;

    public Sales otherSale;

    public Text saleDescText;

    public override void InitWindowOnStart()
    {
        base.InitWindowOnStart();
        moneyText.text = _giftModel.price + "元";
		// Passes null in the slot where HaoHuaBagView passes its diamond text.
		ExpandDKRecharge.BagUI(_giftModel, otherSale, disCountSale, saleDescText, null, moreStarSales, moreDiamondSales, moreHaojiaoSales);
    }

    public override void InitWindowOnEnable()
    {
        base.InitWindowOnEnable();
        AccountManager.getInstance().AccountPopBag("美羊羊礼包弹窗");
    }

    public override void DoBuyGfitBag()
    {
        base.DoBuyGfitBag();
        AccountManager.getInstance().AccountBtn("美羊羊礼包");
        AndroidSDKManagerRemote bridge = SDKManager.instance;
        // Runs after the base call, which refetches _giftModel if it was still null.
        bridge.BuyAndroidItem("4001001", _giftModel.price, DoBuyGfitBagSuccess, accountFailure);
    }

    /// <summary>
    /// Logs under the same key as success, with only the value differing.
    /// </summary>
    void accountFailure()
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("美羊羊礼包支付结果", "支付取消或失败");
        AccountManager.getInstance().AccountBagBuySuccess(dic);
    }

    public override void DoBuyGfitBagSuccess()
    {
        base.DoBuyGfitBagSuccess();
        UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, new MessageBoxInfo{btns = "确定",content = "购买成功！"});
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("美羊羊礼包支付结果", "支付成功");
        AccountManager.getInstance().AccountBagBuySuccess(dic);
    }
}
