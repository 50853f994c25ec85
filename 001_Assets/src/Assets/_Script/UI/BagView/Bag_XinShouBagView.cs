/*
 * Shows the popup for gift bag 4001003 and grants 10 diamonds, 1000 stars and 5 bells, plus any
 * configured bonus, after a successful purchase. Each time the window is enabled, DiscontUI reads
 * the bag's recharge record before the base counts and the price are written, so bonus labels and
 * bonus amounts are ready before the buy button can be used. The purchase runs through the Android
 * SDK with two callbacks. Success closes the window, logs, records one purchase and grants the
 * items, and failure only logs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DKPro;
using System;

public class Bag_XinShouBagView : UIBaseWindow
{
    public GameObject buyBtn;           // 购买新手礼包按钮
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
    /// Granted totals add the bonus fields. For example, 10 diamonds with a diamond bonus of 5
    /// grants 15.
    /// </summary>
    private const int prizeStarCount = 1000;
    private const int prizeDiamandCount = 10;
    private const int prizeBellCount = 5;

    /// <summary>
    /// Written only by DiscontUI and read only by PrizeItem.
    /// </summary>
    private int moreprizeDiamandCount;
    private int moreprizeStarCount;
    private int moreprizeBellCount;

    public override void InitWindowOnEnable()
    {
        base.InitWindowOnEnable();
        AccountManager.getInstance().AccountPopBag("新手礼包弹窗");
        // Must run before a purchase completes, because it sets the bonus amounts PrizeItem adds.
        DiscontUI();

        diamandCountText.text = prizeDiamandCount + "个";
        starCountText.text = prizeStarCount + "个";
        bellCountText.text = prizeBellCount + "个";
        priceText.text = HeroLoader.GetBagPrice(4001003) + "元";
    }

    public override void InitWindowOnStart()
    {
        base.InitWindowOnStart();

        EventTriggerListener.Get(buyBtn).onClick += BuyEvnet;
        EventTriggerListener.Get(closeBtn).onClick += ClosePop;
    }
    #region 购买相关
    private void BuyEvnet(GameObject sender)
    {
        AccountManager.getInstance().AccountBtn("新手礼包");

        // The string "4001003" and the int 4001003 must refer to the same bag.
        SDKManager.instance.BuyAndroidItem("4001003",
            HeroLoader.GetBagPrice(4001003),
            DoBuyGfitBagSuccess,
            accountFailure);
    }

    private void ClosePop(GameObject sender)
    {
        DestroyWindow();
    }

    private void DoBuyGfitBagSuccess()
    {
        // The window is closed first. The purchase count is recorded before the items are granted.
        ClosePop(null);
        Dictionary<string, string> tempStr = new Dictionary<string, string>();
        tempStr.Add("新手礼包支付结果", "支付成功");
        AccountManager.getInstance().AccountBagBuySuccess(tempStr);

        GameSession.SaveBagBuyTimes(4001003);
        PrizeItem();
    }
    void accountFailure()
    {
        Dictionary<string, string> tempStr = new Dictionary<string, string>();
        tempStr.Add("新手礼包支付结果", "支付取消或失败");
        AccountManager.getInstance().AccountBagBuySuccess(tempStr);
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
        DKRecharge tempDk = Facade.getInstance().GetModule<RechargeBagController>().getModelById(4001003);
        // A rejected record leaves every badge, bonus label and the description in its current
        // state.
        if (!ExpandDKRecharge.IsGotDeltaGoods(tempDk))
            return;
        // Only the exact values OTHERSALES and DISCOUNTSALES show a badge, and never both.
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
        // Unmatched ids are skipped, and a repeated id overwrites the earlier value. A zero bonus
        // is still stored and written as "+0" but not activated.
        foreach (DKKeyValue<int, int> item in tempDk.deltaGoods)
        {
            if (item.key == 3000002)
            {
                moreprizeDiamandCount = item.value;
                morediamandCountText.text = "+" + item.value;
                if (moreprizeDiamandCount != 0)
                {
                    morediamandCountText.gameObject.SetActive(true);
                }

            }
            if (item.key == 3000001)
            {
                moreprizeStarCount = item.value;
                morestarCountText.text = "+" + item.value;
                if (moreprizeStarCount != 0)
                {
                    morestarCountText.gameObject.SetActive(true);
                }
            }
            if (item.key == 3000007)
            {
                moreprizeBellCount = item.value;
                morebellCountText.text = "+" + item.value;
                if (moreprizeBellCount != 0)
                {
                    morebellCountText.gameObject.SetActive(true);
                }
            }
        }


        string str2 = tempDk.Expandstring5;
        string str3 = tempDk.Expandstring3;
        // The description is Expandstring5, then a carriage return and a tab, then Expandstring3.
        descText.text = str2 + "\r\t" + str3;

        descText.gameObject.SetActive(true);
    }
    #endregion
}
