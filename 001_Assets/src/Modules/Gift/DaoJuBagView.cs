/*
 * Gift bag window whose price label and sale texts come from the DKRecharge entry through
 * ExpandDKRecharge.BagUI. Opening logs a popup event, and buying logs a button event, then charges
 * product code 4001002 through the Android SDK bridge at the entry's price. Success runs the base
 * grant-and-hide, shows a success alert and logs the result. Failure or cancel only logs the
 * result.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DaoJuBagView : GiftBagView
{

	public Text moneyText;

	public Text moreDoubleScoreSales;


	public Text moreStarSales;

    public Text moreBaoziSales;

    public Text moreHaojiaoSales;

	public Text moreNaipingSales;


    public Sales disCountSale;

    public Sales otherSale;

    public Text saleDescText;

    public override void InitWindowOnStart()
    {
        base.InitWindowOnStart();
        // The price is shown with the yuan suffix.
        moneyText.text = _giftModel.price + "元";
        ExpandDKRecharge.BagUI(_giftModel, otherSale, disCountSale, saleDescText, moreDoubleScoreSales, moreStarSales, moreBaoziSales, moreHaojiaoSales, moreNaipingSales);
    }

    public override void InitWindowOnEnable()
    {
        base.InitWindowOnEnable();
        AccountManager.getInstance().AccountPopBag("道具礼包弹窗");
    }

    public override void DoBuyGfitBag()
    {
        base.DoBuyGfitBag();
        AndroidSDKManagerRemote bridge = SDKManager.instance;
        AccountManager.getInstance().AccountBtn("道具礼包");
        // The base call above has already refetched _giftModel if the start-up lookup missed.
        bridge.BuyAndroidItem("4001002", _giftModel.price, DoBuyGfitBagSuccess, accountFailure);
    }

    /// <summary>
    /// Logs through the same AccountBagBuySuccess call as success; only the dictionary value tells
    /// the outcomes apart.
    /// </summary>
    void accountFailure()
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("道具礼包支付结果", "支付取消或失败");
        AccountManager.getInstance().AccountBagBuySuccess(dic);
    }

    public override void DoBuyGfitBagSuccess()
    {
        base.DoBuyGfitBagSuccess();
		UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, new MessageBoxInfo{btns = "确定",content = "购买成功！"});
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("道具礼包支付结果", "支付成功");
        AccountManager.getInstance().AccountBagBuySuccess(dic);
    }
}
