/*
 * Shows the popup for item bag 4001002 and grants five kinds of items after a successful purchase.
 * On enable it logs the popup and lets DiscontUI pull a sale badge, per-item bonuses and a
 * description from the bag's recharge record. It then writes the base counts and the price. The
 * buy button starts an Android purchase whose success callback closes the window, logs, records
 * one purchase and grants base plus bonus amounts. The failure callback only logs.
 */
using UnityEngine;
using System.Collections.Generic;
using DKPro;
using System;
using UnityEngine.UI;

public class Bag_DaoJuBagView : UIBaseWindow
{
    public GameObject buyBtn;
    public GameObject closeBtn;

    public Text priceText;

    public Text bellCountText;

    public Text niuNaiCountText;
    public Text baoziCountText;
    public Text doubleStarCountText;
    public Text doubleScoreCountText;

    public Text morebellCountText;
    public Text moreniuNaiCountText;
    public Text morebaoziCountText;
    public Text moredoubleStarCountText;
    public Text moredoubleScoreCountText;

    public GameObject otherSalesPic;
    public Text otherSalesText;
    public GameObject discontPic;
    public Text discontText;
    public Text descText;
    /// <summary>
    /// Base amounts per item. PrizeItem adds the matching bonus, so 30 bells with a bell bonus of
    /// 20 grants 50.
    /// </summary>
    private const int prizeBellCount = 30;
    private const int prizeNiuNaiCount = 10;
    private const int prizeBaoZiCount = 10;
    private const int prizeDoubleStarCount = 10;
    private const int prizeDoubleScoreCount = 10;

    /// <summary>
    /// Bonus amounts stored by DiscontUI from deltaGoods. They stay 0 on a new instance when the
    /// record is rejected or lacks an id.
    /// </summary>
    private int moreprizeBellCount;
    private int moreprizeNiuNaiCount;
    private int moreprizeBaoZiCount;
    private int moreprizeDoubleStarCount;
    private int moreprizeDoubleScoreCount;

    public override void InitWindowOnEnable()
    {
        base.InitWindowOnEnable();
        AccountManager.getInstance().AccountPopBag("道具礼包弹窗");
        // Called before the counts are written and before any purchase can finish, so PrizeItem
        // sees the bonuses.
        DiscontUI();

        bellCountText.text = prizeBellCount + "个";
        niuNaiCountText.text = prizeNiuNaiCount + "个";
        baoziCountText.text = prizeBaoZiCount + "个";
        doubleStarCountText.text = prizeDoubleStarCount + "个";
        doubleScoreCountText.text = prizeDoubleScoreCount + "个";

        priceText.text = HeroLoader.GetBagPrice(4001002) + "元";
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
        AccountManager.getInstance().AccountBtn("道具礼包");

        // Product id "4001002" must match the int id used for the price, the record and the
        // purchase count.
        SDKManager.instance.BuyAndroidItem("4001002",
            HeroLoader.GetBagPrice(4001002),
            DoBuyGfitBagSuccess
            ,accountFailure
        );

    }

    private void ClosePop(GameObject sender)
    {
        DestroyWindow();
    }

    private void DoBuyGfitBagSuccess()
    {
        // Closing comes first. Logging, recording the purchase and granting follow in that order.
        ClosePop(null);
        Dictionary<string, string> tempStr = new Dictionary<string, string>();
        tempStr.Add("道具礼包支付结果", "支付成功");
        AccountManager.getInstance().AccountBagBuySuccess(tempStr);

        GameSession.SaveBagBuyTimes(4001002);
        PrizeItem();
    }
    void accountFailure()
    {
        Dictionary<string, string> tempStr = new Dictionary<string, string>();
        tempStr.Add("道具礼包支付结果", "支付取消或失败");
        AccountManager.getInstance().AccountBagBuySuccess(tempStr);
    }
    //发放奖励
    private void PrizeItem()
    {
        // The item ids pair with the counts as 3000007 bell, 3000004 niuNai, 3000003 baozi,
        // 3000006 double star and 3000005 double score. DiscontUI matches the same ids.
        GameSession.ProductItemCount(new SaveItemCount(3000007, prizeBellCount + moreprizeBellCount),
            new SaveItemCount(3000004, prizeNiuNaiCount + moreprizeNiuNaiCount),
            new SaveItemCount(3000003, prizeBaoZiCount + moreprizeBaoZiCount),
            new SaveItemCount(3000006, prizeDoubleStarCount + moreprizeDoubleStarCount),
            new SaveItemCount(3000005, prizeDoubleScoreCount + moreprizeDoubleScoreCount));
    }
    #endregion

    #region 折扣折上折文本以及图标显示
    public void DiscontUI()
    {
        DKRecharge tempDk = Facade.getInstance().GetModule<RechargeBagController>().getModelById(4001002);
        // When the record is rejected, no badge, bonus or description is shown and the bonus
        // fields are not changed.
        if (!ExpandDKRecharge.IsGotDeltaGoods(tempDk))
            return;
        // At most one badge appears. OTHERSALES uses Expandstring2 and DISCOUNTSALES uses
        // discountStr.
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
        // Each entry is checked against all five ids, unknown ids are ignored, and a repeated id
        // keeps its last value. A label is activated only for a nonzero bonus, though its text is
        // always set.
        foreach (DKKeyValue<int, int> item in tempDk.deltaGoods)
        {
            if (item.key == 3000007)
            {
                moreprizeBellCount = item.value;
                morebellCountText.text = "+" + item.value;
                if (moreprizeBellCount != 0)
                {
                    morebellCountText.gameObject.SetActive(true);
                }
            }
            if (item.key == 3000004)
            {
                moreprizeNiuNaiCount = item.value;
                moreniuNaiCountText.text = "+" + item.value;
                if (moreprizeNiuNaiCount != 0)
                {
                    moreniuNaiCountText.gameObject.SetActive(true);
                }
            }
            if (item.key == 3000003)
            {
                moreprizeBaoZiCount = item.value;
                morebaoziCountText.text = "+" + item.value;
                if (moreprizeBaoZiCount != 0)
                {
                    morebaoziCountText.gameObject.SetActive(true);
                }
            }
            if (item.key == 3000006)
            {
                moreprizeDoubleStarCount = item.value;
                moredoubleStarCountText.text = "+" + item.value;
                if (moreprizeDoubleStarCount != 0)
                {
                    moredoubleStarCountText.gameObject.SetActive(true);
                }
            }
            if (item.key == 3000005)
            {
                moreprizeDoubleScoreCount = item.value;
                moredoubleScoreCountText.text = "+" + item.value;
                if (moreprizeDoubleScoreCount != 0)
                {
                    moredoubleScoreCountText.gameObject.SetActive(true);
                }
            }

        }
        string str2 = tempDk.Expandstring5;
        string str3 = tempDk.Expandstring3;
        // Expandstring5 and Expandstring3 are joined with a carriage return and a tab.
        descText.text = str2 + "\r\t" + str3;
        descText.gameObject.SetActive(true);
    }
    #endregion
}
