/*
 * Controller for the shop window that handles item purchases and real-money recharges.
 * CheckBuyItem pays a store item's price through BuyManager when the player can afford it, and
 * otherwise shows a prompt; BuyItemSuc grants the goods. CheckRecharge stores the recharge model
 * and an optional finish callback in fields, then starts an SDK purchase with RechargeSuc as the
 * success handler. RechargeSuc reads those fields to grant the goods, run the callback once and
 * update gift-bag state through ChangeBuyTimes. The fields hold a single pending recharge, so a
 * second CheckRecharge before the first completes replaces the model and callback that RechargeSuc
 * will use.
 */
using DKPro;
using UnityEngine;

public class ShopController : BaseController
{
    public delegate void BuyGiftBagFinish();

    /// <summary>
    /// Set by CheckRecharge and cleared after RechargeSuc calls it, so each callback runs at most
    /// once.
    /// </summary>
    private BuyGiftBagFinish buyGiftBagFinish;
    /// <summary>
    /// The last recharge passed to CheckRecharge; RechargeSuc grants its goods and passes it to
    /// ChangeBuyTimes.
    /// </summary>
    private DKRecharge _rechargeModel;
    public ShopController() : base(
        typeof(ShopView),
        GlobalEventName.ShowShop,
        GlobalEventName.CloseShop)
    {
        SetModel<ShopModel>();
    }

    /// <summary>
    /// sucFuc goes to BuyManager.Buy as the completion delegate; this method does not grant goods
    /// itself.
    /// </summary>
    public void CheckBuyItem(DKStore storeModel, BuyManager.FinishDelegate sucFuc)
    {
        if (storeModel==null)
        {
            Debug.LogError("CheckBuyItem error");
            return;
        }
        var isEnoughMoney = BuyManager.IsEnoughCost(storeModel.price.key, storeModel.price.value);
        // A result of 0 is treated as enough currency; any other value shows the alert that points
        // the player to recharging.
        if (isEnoughMoney == 0)
        {
            // The source tag joins "Store_" with the first goods key, so goods must contain at
            // least one entry.
            BuyManager.Buy(storeModel.price.key, storeModel.price.value, sucFuc, null, "Store_" + storeModel.goods[0].key);
        }
        else
        {
            UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, new MessageBoxInfo()
            {
                btns = "确定",  content = "去充值吧！"
            });
        }
    }
    public void BuyItemSuc(DKStore _storeModel)
    {
        if (_storeModel==null)
        {
            Debug.LogError("buyItem Suc error");
            return;
        }
        // Uses the same Store_ tag as CheckBuyItem when saving the goods.
        BuyManager.SavePrize(_storeModel.goods, "Store_" + _storeModel.goods[0].key);
        UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, new MessageBoxInfo()
        {
            btns = "确定",  content = "购买成功！"
        });
    }
    public void CheckRecharge(DKRecharge rechargeModel,BuyGiftBagFinish func)
    {
        if (rechargeModel==null)
        {
            Debug.LogError("CheckRecharge Suc error");
            return;
        }
	    AndroidSDKManagerRemote sdkManager = SDKManager.instance;
        // Both fields are set before the SDK call, so RechargeSuc finds the model and callback
        // when the purchase reports success.
        _rechargeModel = rechargeModel;
        buyGiftBagFinish = func;
        // Only the nine listed ids start a purchase, and each case passes the id it matched. Any
        // other id still overwrites the stored model and callback but makes no SDK call.
        string rechargeId = rechargeModel.id + "";
        switch (rechargeId)
        {
            case "4002001":
                sdkManager.BuyAndroidItem("4002001", rechargeModel.price, RechargeSuc, null);
                break;
            case "4002002":
                sdkManager.BuyAndroidItem("4002002", rechargeModel.price, RechargeSuc, null);
                break;
            case "4002003":
                sdkManager.BuyAndroidItem("4002003", rechargeModel.price, RechargeSuc, null);
                break;
            case "4002004":
                sdkManager.BuyAndroidItem("4002004", rechargeModel.price, RechargeSuc, null);
                break;
            case "4001001":
                sdkManager.BuyAndroidItem("4001001", rechargeModel.price, RechargeSuc, null);
                break;
            case "4001003":
                sdkManager.BuyAndroidItem("4001003", rechargeModel.price, RechargeSuc, null);
                break;
            case "4001002":
                sdkManager.BuyAndroidItem("4001002", rechargeModel.price, RechargeSuc, null);
                break;
            case "4001005":
                sdkManager.BuyAndroidItem("4001005", rechargeModel.price, RechargeSuc, null);
                break;
            case "4001004":
                sdkManager.BuyAndroidItem("4001004", rechargeModel.price, RechargeSuc, null);
                break;
        }
    }

    private void RechargeSuc()
    {
        if (_rechargeModel==null)
        {
            Debug.LogError("recharge Suc error");
            return;
        }
        // Goods are saved under PrizeSource.Recharge, not the Store_ tag used for store items.
        BuyManager.SavePrize(_rechargeModel.goods, PrizeSource.Recharge);
        UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, new MessageBoxInfo()
        {
            btns = "确定", content = "充值成功！"
        });
        if (buyGiftBagFinish!=null)
        {
            buyGiftBagFinish();
            // Cleared after the call, so a later recharge started without a callback does not run
            // it again.
            buyGiftBagFinish = null;
        }
        // Runs after the goods are granted and the callback has fired.
        ChangeBuyTimes(_rechargeModel);
    }

    private void RechargeFail()
    {
    }

    public void CheckBuyGiftBag(params object[] arges)
    {
       
    }

    /// <summary>
    /// Updates gift-bag state by recharge id. 4001001, 4001003 and 4001004 clear their show flag,
    /// call SetModelIsShow with 0, refresh the main menu entry and call NoAdForever. 4001002 and
    /// 4001005 only refresh the entry, and other ids do nothing.
    /// </summary>
    public void ChangeBuyTimes(DKRecharge _recharges)
    {
        switch (_recharges.id)
        {
            //每月卡
            case 4001001:
                //礼包入口每天只会消失一次，每次充值成功，改变缓存状态。
                ViewBaseData.getInstance().isShowBag_Myy = false;
                Facade.getInstance().GetModule<RechargeBagController>().SetModelIsShow(_recharges.id, 0);
                //刷新入口
                MainMenuView.GetInstance().IsShowBag();
                //去广告
                MyParameter.NoAdForever();
                break;
            case 4001003:
                ViewBaseData.getInstance().isShowBag_XinShou = false;
                Facade.getInstance().GetModule<RechargeBagController>().SetModelIsShow(_recharges.id, 0);
                MainMenuView.GetInstance().IsShowBag();
                MyParameter.NoAdForever();
                break;
            case 4001004:
                ViewBaseData.getInstance().isShowBag_MeiRi = false;
                Facade.getInstance().GetModule<RechargeBagController>().SetModelIsShow(_recharges.id, 0);
                MainMenuView.GetInstance().IsShowBag();
                MyParameter.NoAdForever();
                break;
            case 4001002:    //月基金
                MainMenuView.GetInstance().IsShowBag();
                break;
            case 4001005:   //成长基金
                MainMenuView.GetInstance().IsShowBag();
                break;
        }
    }

}
