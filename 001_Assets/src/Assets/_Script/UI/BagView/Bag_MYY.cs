/*
 * Shows the popup for gift bag 4001001 and grants its contents once the purchase succeeds. On
 * enable it logs the popup, reads the bag's recharge record for a sale badge and bonus amounts,
 * and then fills in the base counts and the price. The buy button starts an Android purchase. On
 * success the window closes, the result is logged, a purchase is recorded, clothes 2000501 are
 * unlocked and selected, and base-plus-bonus items are granted. On failure only the result is
 * logged.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

using DKPro;
using System.Collections.Generic;

public class Bag_MYY : UIBaseWindow
{
    public GameObject buyBtn;           // 购买美羊羊礼包按钮
    public GameObject closeBtn;         // 结束

    public Text priceText;              // 礼包价格        
    public Text starCountText;          // 星星数量
    public Text diamandCountText;       // 钻石数量
    public Text bellCountText;          // 铃铛数量

    public Text morestarCountText;      // 堵转星星数量
    public Text morediamandCountText;   // 堵转钻石数量
    public Text morebellCountText;      // 堵转铃铛数量

    public GameObject otherSalesPic;
    public Text otherSalesText;
    public GameObject discontPic;
    public Text discontText;
    public Text descText;

    /// <summary>
    /// Base reward amounts; PrizeItem adds the matching bonus field to each one.
    /// </summary>
    private const int prizeDiamandCount = 20;
    private const int prizeStarCount = 1000;
    private const int prizeBellCount = 5;

    /// <summary>
    /// Bonus amounts set by DiscontUI from deltaGoods; they are 0 on a new instance if nothing
    /// matches. For example, an entry with key 3000002 and value 10 makes PrizeItem grant 20 + 10 =
    /// 30 of item 3000002.
    /// </summary>
    private int moreprizeDiamandCount;
    private int moreprizeStarCount;
    private int moreprizeBellCount;

    public override void InitWindowOnEnable()
    {
        base.InitWindowOnEnable();
        AccountManager.getInstance().AccountPopBag("美羊羊礼包弹窗");
        DiscontUI();

        diamandCountText.text = prizeDiamandCount + "个";
        starCountText.text = prizeStarCount + "个";
        bellCountText.text = prizeBellCount + "个";
        priceText.text = HeroLoader.GetBagPrice(4001001) + "元";
    }

    public override void InitWindowOnStart()
    {
        base.InitWindowOnStart();

        EventTriggerListener.Get(buyBtn).onClick += BuyEvnet;
        EventTriggerListener.Get(closeBtn).onClick += ClosePop;
    }

    #region 购买礼包事件
    private void BuyEvnet(GameObject sender)
    {
        AccountManager.getInstance().AccountBtn("美羊羊礼包");

        // The string product id names the same bag as the int 4001001 used for the price and
        // record lookups, so they must change together.
        SDKManager.instance.BuyAndroidItem("4001001",
            HeroLoader.GetBagPrice(4001001),
            DoBuyGfitBagSuccess,
            accountFailure);
    }

    private void ClosePop(GameObject sender)
    {
        DestroyWindow();
    }

    /// <summary>
    /// 购买成功处理
    /// </summary>
    private void DoBuyGfitBagSuccess()
    {
        // The window is closed before anything is granted; the remaining steps use only
        // GameSession, the constants and the bonus fields.
        ClosePop(null);
        Dictionary<string, string> tempStr = new Dictionary<string, string>();
        tempStr.Add("美羊羊礼包支付结果", "支付成功");
        AccountManager.getInstance().AccountBagBuySuccess(tempStr);

        GameSession.SaveBagBuyTimes(4001001);
        PrizeHero();
        PrizeItem();
        // Set after the unlock so that ClothesIconDisplay items, which read this id when enabled,
        // highlight the new clothes.
        GameSession.TempSelectClothesId = 2000501;
    }
    void accountFailure()
    {
        Dictionary<string, string> tempStr = new Dictionary<string, string>();
        tempStr.Add("美羊羊礼包支付结果", "支付取消或失败");
        AccountManager.getInstance().AccountBagBuySuccess(tempStr);
    }
    //发放英雄
    private void PrizeHero()
    {
        GameSession.SaveClothesLock(2000501);
    }

    //发放物品
    private void PrizeItem()
    {
        //发放资源
        GameSession.ProductItemCount(new SaveItemCount(3000002, prizeDiamandCount + moreprizeDiamandCount),
            new SaveItemCount(3000001, prizeStarCount + moreprizeStarCount),
            new SaveItemCount(3000007, prizeBellCount + moreprizeBellCount));
    }
    #endregion

    #region 折扣折上折文本以及图标显示
    public void DiscontUI()
    {
        DKRecharge tempDk = Facade.getInstance().GetModule<RechargeBagController>().getModelById(4001001);
        if (!ExpandDKRecharge.IsGotDeltaGoods(tempDk))
            return;
        // At most one badge appears: OTHERSALES shows Expandstring2, DISCOUNTSALES shows
        // discountStr, and any other value shows neither.
        if (tempDk.Expandstring4.Equals("OTHERSALES"))
        {
            otherSalesText.text = tempDk.Expandstring2;
            otherSalesPic.gameObject.SetActive(true);
        }
        else if (tempDk.Expandstring4.Equals("DISCOUNTSALES"))
        {
            discontText.text = tempDk.discountStr;
            discontPic.gameObject.SetActive(true);
        }
        // Only ids 3000002, 3000001 and 3000007 are read, and a repeated id keeps its last value.
        // Here the +N label is activated even when the bonus is 0.
        foreach (DKKeyValue<int, int> item in tempDk.deltaGoods)
        {
            if (item.key == 3000002)
            {
                moreprizeDiamandCount = item.value;
                morediamandCountText.text = "+" + item.value;
                morediamandCountText.gameObject.SetActive(true);
            }
            if (item.key == 3000001)
            {
                moreprizeStarCount = item.value;
                morestarCountText.text = "+" + item.value;
                morestarCountText.gameObject.SetActive(true);
            }
            if (item.key == 3000007)
            {
                moreprizeBellCount = item.value;
                morebellCountText.text = "+" + item.value;
                morebellCountText.gameObject.SetActive(true);
            }
        }
        string str2 = tempDk.Expandstring5;
        string str3 = tempDk.Expandstring3;
        descText.text = str2 + "\r\t" + str3;
        descText.gameObject.SetActive(true);
    }
    #endregion
}
