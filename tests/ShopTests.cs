using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests
{
    const int Stars = 3000001;
    const int Gems = 3000002;
    /// <summary>
    /// The same item id that RunTests names Horns.
    /// </summary>
    const int Bells = 3000007;

    // Rows that a window copies from one prefab share one path: reach them by index.
    static GameObject Row(string content, int index)
    {
        // GetChild is zero-based, so index 1 is the second copied row.
        return GameRun.Find(content).transform.GetChild(index).gameObject;
    }

    static void Click(GameObject row, string child)
    {
        // Engine.Click reports whether the click reached a button. One tick follows so the row's
        // texts update before they are read.
        Assert.True(Engine.Click(row.transform.Find(child).gameObject));
        Engine.Tick(GameRun.Step);
    }

    static string TextIn(GameObject row, string child)
    {
        return row.transform.Find(child).GetComponent<UnityEngine.UI.Text>().text;
    }

    // The shop lists its items, gift bags and recharge packs; an item bought with stars is paid and given,
    // and with too few stars the purchase is refused and nothing changes.
    [Fact]
    public void ShopSellsItemsForStarsAndRefusesWhenShort()
    {
        GameRun.EnterMenu();
        GameRun.Click("MainMenuView(Clone)/ShopButton");
        GameObject baozi = Row("ShopView(Clone)/DaoJuPanel/Content", 1);
        Assert.Equal("能量包子", TextIn(baozi, "NameText"));
        Assert.Equal("500", TextIn(baozi, "BuyBtn/PriceText"));

        // A fresh save holds 1000 stars. Two buys at 500 spend them all.
        Click(baozi, "BuyBtn");
        Click(baozi, "BuyBtn");
        Assert.Equal(0, GameSession.GetItemCount(Stars));
        Assert.Equal("当前数量：2", TextIn(baozi, "SaveCountText"));
        // A third buy with 0 stars opens the star-pack offer instead, and the item count stays at
        // 2.
        Click(baozi, "BuyBtn");
        Assert.StartsWith("是否购买 星星大", GameRun.TextOf("AlertBoxViewPop(Clone)/Content"));
        Assert.Equal(2, GameSession.GetItemCount(StaticResourceInfo.Item_BaoZi_ID));

        GameRun.Click("ShopView(Clone)/LiBaoBtn");
        Assert.Equal("15元", GameRun.TextOf("LiBaoPanel/Content/Item_Myy_GiftBagPrefab(Clone)/BuyBtn/PriceText"));
        GameRun.Click("ShopView(Clone)/ChongZhiBtn");
        Assert.Equal("可获得200个宝石", TextIn(Row("ShopView(Clone)/ChongZhiPanel/Content", 3), "DescText"));
    }

    // The server puts the MYY bag on sale (user.chargeinfover): the shop row and the bag window show the extra gems
    // and the discount; billing answers unpaid and nothing is given; paid, the bag (with the extra) is given once.
    [Fact]
    public void GiftBagOnSaleIsGivenOnlyOncePaid()
    {
        string dir = GameRun.NewDataDir();
        GameRun.EnterMenu(dir);
        // The goods list gives 30 gems and clothes 2000501 among others. The 8 shows as 8折.
        GameServer.SetChargeOffer(4001001, 1, 1, "3000002,30;3000001,1000;3000007,5;2000501,1", "多送10宝石", "限时", 8, "12-01", "12-31");
        // The menu is entered again so the offer now on the server is read at start-up.
        GameRun.EnterMenu(dir);
        GameRun.Click("MainMenuView(Clone)/ShopButton");
        GameRun.Click("ShopView(Clone)/LiBaoBtn");
        GameRun.Click("Item_Myy_GiftBagPrefab(Clone)/CheckOnsaleBtn");
        Assert.Equal("15元", GameRun.TextOf("new_MYYBagView(Clone)/BuyBtn/PriceText"));
        Assert.Equal("+10", GameRun.TextOf("new_MYYBagView(Clone)/DiamandCountText/More"));
        Assert.Equal("8折", GameRun.TextOf("new_MYYBagView(Clone)/DiscontPic/DiscontText"));

        int gems = GameSession.GetItemCount(Gems);
        // Unpaid: the gem count and the clothes lock stay as they were.
        GameRun.Click("new_MYYBagView(Clone)/BuyBtn");
        Assert.Equal(gems, GameSession.GetItemCount(Gems));
        Assert.False(GameSession.IsLockClothesById(2000501));

        // Reset in finally, so every later test gets unpaid billing even if this click throws.
        SDKManager.TestPaid = true;
        try
        {
            GameRun.Click("new_MYYBagView(Clone)/BuyBtn");
        }
        finally
        {
            SDKManager.TestPaid = false;
        }
        // Paid, the 30 gems of the offer's goods list are given.
        Assert.Equal(gems + 30, GameSession.GetItemCount(Gems));
        Assert.True(GameSession.IsLockClothesById(2000501));
        // The bag window closes and the bag is no longer offered, so it cannot be bought twice.
        Assert.Null(GameRun.Find("new_MYYBagView(Clone)"));
        Assert.False(GameSession.IsAllowShowBag(4001001));
    }

    // The province rule (user.provincerule, from the server's data file): using the view it names, the shop button
    // (view 6), pops its bag window; billing answers unpaid and nothing is given.
    [Fact]
    public void ProvinceRulePopsItsBagWhenTheShopOpens()
    {
        string dir = GameRun.NewDataDir();
        string data = Path.Combine(dir, "server.json");
        // showUI "6" names the shop button, and showUIRate "100" makes the pop come every time.
        File.WriteAllText(data, "{\"provinceRules\": [{\"id\": 1, \"name\": \"\", \"desc\": \"\", \"provinceName\": \"\", \"startTime\": \"\", " +
            "\"endTime\": \"\", \"showTimeType\": 1, \"type\": 2, \"giftId\": \"4001002:1\", \"showUI\": \"6\", \"showUIRate\": \"100\"}]}");
        Environment.SetEnvironmentVariable("GAME_SERVER_DATA", data);
        // Stopped so that the data file named above is read when the server runs next.
        GameServer.Stop();
        try
        {
            GameRun.Load(dir);
            GameRun.EnterMenu(dir);
            GameRun.Click("MainMenuView(Clone)/ShopButton");
            int bells = GameSession.GetItemCount(Bells);
            GameRun.Click("new_DaoJuBagView(Clone)/BuyBtn");
            // Unpaid, the bag window stays open and the bell count is unchanged.
            Assert.NotNull(GameRun.Find("new_DaoJuBagView(Clone)"));
            Assert.Equal(bells, GameSession.GetItemCount(Bells));
        }
        finally
        {
            // Cleared and stopped in finally, so no later test starts with this province rule.
            Environment.SetEnvironmentVariable("GAME_SERVER_DATA", null);
            GameServer.Stop();
        }
    }

    // The MVC bags: MYYBagView shows its price and, paid, gives the goods of Data/RechargeBag. The main menu's bag
    // buttons stay hidden under the default province rule, so the bag's event is dispatched as HeroView does for the MYY clothes.
    [Fact]
    public void MvcGiftBagGivesItsGoodsWhenPaid()
    {
        GameRun.EnterMenu();
        GlobalEvent.Dispatch(GlobalEventName.ShowMYYBag);
        // One tick lets the dispatched event build the window before it is read.
        Engine.Tick(GameRun.Step);
        Assert.Equal("15元", GameRun.TextOf("MYYBagView(Clone)/BuyButton/MoneyText"));
        int gems = GameSession.GetItemCount(Gems);
        SDKManager.TestPaid = true;
        try
        {
            GameRun.Click("MYYBagView(Clone)/BuyButton");
        }
        finally
        {
            SDKManager.TestPaid = false;
        }
        Assert.Equal(gems + 20, GameSession.GetItemCount(Gems));
        // A fresh save holds 20 bells, as the run HUD shows. The bag adds 5.
        Assert.Equal(5 + 20, GameSession.GetItemCount(Bells));
        Assert.True(GameSession.IsLockClothesById(2000501));
        Assert.Equal("购买成功！", GameRun.TextOf("AlertBoxViewPop(Clone)/Content"));
    }

    // The lab's box window opens from player level 3; the free box and a diamond box (20 gems) go to the
    // box queue; the box window opens them one by one and gives each prize: the free box's fifteen fragments, then one drawn
    // from the diamond box's table.
    [Fact]
    public void LabBoxesGoToTheBoxWindowWhichGivesEachPrize()
    {
        GameRun.EnterMenu();
        GameRun.Click("MainMenuView(Clone)/LabButton");
        Assert.Equal("玩家等级3开启", GameRun.TextOf("TipsViewPop(Clone)/Bg/Content"));
        // Raised directly, so the second click passes the level 3 gate.
        GameSession.GetPlayerInfo().level = 3;
        GameRun.Click("MainMenuView(Clone)/LabButton");
        GameRun.Click("LuckDrawBoxPop(Clone)/FreeBtn");
        // The free box can be taken only once; its button is gone.
        Assert.Null(GameRun.Find("LuckDrawBoxPop(Clone)/FreeBtn"));
        Assert.Equal("钻石宝箱", GameRun.TextOf("BaoxiangView_S(Clone)/BaoxiangTittle"));
        int gems = GameSession.GetItemCount(Gems);
        GameRun.Click("LuckDrawBoxPop(Clone)/OpenDiamandBtn");
        // The diamond box costs 20 gems.
        Assert.Equal(gems - 20, GameSession.GetItemCount(Gems));
        int fragments = GameSession.GetItemCount(3000104);

        // a double tap on the open button opens the box once: one prize
        int prizes = GameSession.ShowPrizeQueue.Count;
        // No tick between the two clicks, so they land as a double tap. Only one prize may be
        // queued.
        Engine.Click(GameRun.Find("BaoxiangView_S(Clone)/OpenBaoxiangBtn"));
        GameRun.Click("BaoxiangView_S(Clone)/OpenBaoxiangBtn");
        Engine.Run(5, GameRun.Step);
        Assert.Equal(prizes + 1, GameSession.ShowPrizeQueue.Count);
        GameRun.Until(() => GameRun.Find("BaoxiangView_S(Clone)/ItemCount") != null, 5);
        // The free box gives 15 of fragment 3000104.
        Assert.EndsWith(":15", GameRun.TextOf("BaoxiangView_S(Clone)/ItemCount"));
        Assert.Equal(fragments + 15, GameSession.GetItemCount(3000104));
        GameRun.Until(() => GameRun.Find("BaoxiangView_S(Clone)/OpenBaoxiangBtn") != null, 5);
        // The button says 下一个 while another box waits in the queue.
        Assert.Equal("下一个", GameRun.TextOf("BaoxiangView_S(Clone)/OpenBaoxiangBtn/Text"));

        // The first click moves to the next box. The second, after the snapshot, opens it, so the
        // difference counts only that prize.
        GameRun.Click("BaoxiangView_S(Clone)/OpenBaoxiangBtn");
        int[] before = Owned();
        GameRun.Click("BaoxiangView_S(Clone)/OpenBaoxiangBtn");
        GameRun.Until(() => GameRun.Find("BaoxiangView_S(Clone)/ItemCount") != null, 5);
        int count = int.Parse(GameRun.TextOf("BaoxiangView_S(Clone)/ItemCount").Split(':')[1]);
        // The owned items and fragments must rise in total by exactly the count the box window
        // shows.
        Assert.Equal(count, Owned().Zip(before, (a, b) => a - b).Sum());

        GameRun.Until(() => GameRun.Find("BaoxiangView_S(Clone)/OpenBaoxiangBtn") != null, 5);
        // With the queue empty, the button leads back.
        Assert.Equal("返回", GameRun.TextOf("BaoxiangView_S(Clone)/OpenBaoxiangBtn/Text"));
        GameRun.Click("BaoxiangView_S(Clone)/OpenBaoxiangBtn");
        Engine.Tick(GameRun.Step);
        Assert.Null(GameRun.Find("BaoxiangView_S(Clone)"));
    }

    // What the player owns of each item and fragment, in HeroLoader's order.
    static int[] Owned()
    {
        // Distinct keeps an id found in both lists from being counted twice.
        return HeroLoader.itemIconList.Select(i => i.itemId).Concat(HeroLoader.fragmentIconList.Select(f => f.fragmentId))
            .Distinct().Select(GameSession.GetItemCount).ToArray();
    }

    // The lab MVC view, from the skill view's lab button (the role view opens the skill view with a hero or a pet):
    // the star draw pays 500 stars and opens its box; a power-up rises one level for its stars, is refused when they are
    // short, and "one key" goes to billing (unpaid nothing, paid up to the top level).
    [Fact]
    public void LabViewDrawsAndUpgradesPowerUps()
    {
        GameRun.EnterMenu();
        GlobalEvent.Dispatch(GlobalEventName.ShowSkillView, false, Facade.getInstance().GetModule<PetController>().getModelById(7000001));
        Engine.Tick(GameRun.Step);
        GameRun.Click("SkillView(Clone)/LabBtn");
        Assert.Equal("500", GameRun.TextOf("LabView(Clone)/InventionStubView/DrawStarBtn/Price"));
        GameRun.Click("LabView(Clone)/InventionStubView/DrawStarBtn");
        // The star draw takes 500 of the fresh save's 1000 stars.
        Assert.Equal(500, GameSession.GetItemCount(Stars));
        Assert.Equal("星星宝箱", GameRun.TextOf("BaoxiangView_S(Clone)/BaoxiangTittle"));

        GameRun.Click("LabView(Clone)/UpgradeBtn");
        const string magnet = "LabView(Clone)/UpgradeStubView/SkillUI1/";
        Assert.Equal("5秒", GameRun.TextOf(magnet + "CurrentplusDesc"));
        Assert.Equal("200", GameRun.TextOf(magnet + "StepbyStepLevelupBtn/NextLevelCost"));
        GameRun.Click(magnet + "StepbyStepLevelupBtn");
        Assert.Equal("6秒", GameRun.TextOf(magnet + "CurrentplusDesc"));
        // The level-up costs 200 stars, leaving 300 of 500.
        Assert.Equal(300, GameSession.GetItemCount(Stars));
        GameRun.Click(magnet + "StepbyStepLevelupBtn");
        // 100 short with 300 owned: the next level costs 400, and the level stays at 6 seconds.
        Assert.Equal("还差100星星快去充值吧！", GameRun.TextOf("AlertBoxViewPop(Clone)/Content"));
        Assert.Equal("6秒", GameRun.TextOf(magnet + "CurrentplusDesc"));

        GameRun.Click(magnet + "OnekeyLevelupBtn");
        // One key goes to billing, not to stars; unpaid, the level is unchanged.
        Assert.Equal("6秒", GameRun.TextOf(magnet + "CurrentplusDesc"));
        SDKManager.TestPaid = true;
        try
        {
            GameRun.Click(magnet + "OnekeyLevelupBtn");
        }
        finally
        {
            SDKManager.TestPaid = false;
        }
        // Paid, one key raises it to the top level, at 15 seconds.
        Assert.Equal("15秒", GameRun.TextOf(magnet + "CurrentplusDesc"));
        Assert.NotNull(GameRun.Find(magnet + "MaxLevel"));
        Assert.Null(GameRun.Find(magnet + "StepbyStepLevelupBtn"));
        // One key charges no stars: still 300.
        Assert.Equal(300, GameSession.GetItemCount(Stars));
    }

    // A basic item's level rises for its stars and is kept in the save.
    [Fact]
    public void ItemUpgradeRaisesTheSavedLevel()
    {
        string dir = GameRun.NewDataDir();
        GameRun.EnterMenu(dir);
        GameRun.Click("MainMenuView(Clone)/UpgradeBtn");
        GameObject magnet = Row("ItemUpgradePop(Clone)/List", 1);
        Assert.Equal("超级磁铁", TextIn(magnet, "NameText"));
        Assert.Equal("Lv.1", TextIn(magnet, "LevelText"));
        Assert.Equal("200", TextIn(magnet, "UpgradeBtn/CostText"));

        Click(magnet, "UpgradeBtn");
        Assert.Equal("Lv.2", TextIn(magnet, "LevelText"));
        Assert.Equal("6秒", TextIn(magnet, "LifeText"));
        // 1000 fresh stars minus the 200 cost.
        Assert.Equal(800, GameSession.GetItemCount(Stars));

        // Entering the menu again reloads the save, so the level checked below is the saved one.
        GameRun.EnterMenu(dir);
        Assert.Equal(2, GameSession.GetBasicItemLevelByBasicItemId(StaticResourceInfo.BasicItem_CiTie));
    }

    // The first spin of the day is free and gives the prize the wheel stops on; the second waits for its runs.
    [Fact]
    public void LuckyWheelFirstSpinIsFreeAndTheNextWaitsForItsRuns()
    {
        GameRun.EnterMenu();
        GameRun.Click("MainMenuView(Clone)/LuckDrawButton");
        Assert.Equal("每日首次转盘抽奖免费", GameRun.TextOf("xingyunzhuanpan(Clone)/TaskTips"));
        int[] before = Owned();

        GameRun.Click("xingyunzhuanpan(Clone)/LuckdrawBtn");
        GameRun.Until(() => GameRun.Find("PrizeTips/PrizeBoard") != null, 30);
        // The first character of the count text comes before the number and is dropped.
        int shown = int.Parse(GameRun.TextOf("PrizeTips/PrizeBoard/CountText").Substring(1));
        int gained = Owned().Zip(before, (a, b) => a - b).Sum();
        // A real-goods prize opens the phone window and adds to no owned item, so it is let
        // through.
        Assert.True(gained == shown || GameRun.Find("UpdateTel(Clone)") != null);
        Assert.Equal("第二次抽奖任务:进行2次无尽模式", GameRun.TextOf("xingyunzhuanpan(Clone)/TaskTips"));

        GameRun.Click("xingyunzhuanpan(Clone)/LuckdrawBtn");
        Engine.Run(2, GameRun.Step);
        // The second spin is refused until its two runs are done. The draw count stays at 1.
        Assert.Equal(1, GameSession.GetLuckDrawTimes());
        Assert.Equal("4", GameRun.TextOf("xingyunzhuanpan(Clone)/LuckDrawTimes"));
    }

    // A real-goods prize (the wheel's own test draw, its bTest switch) is kept once the server confirms it at
    // user.lotteryDraw; the phone number for it is refused empty, then sent to user.update.telphone and kept.
    [Fact]
    public void LuckyWheelRealPrizeIsConfirmedAndThePhoneNumberSent()
    {
        GameRun.EnterMenu();
        // Set on the loaded prefab before the click, so the window cloned from it carries the
        // switch.
        Resources.Load<Xingyunzhuangpan>("UIMainMenu/Bag/xingyunzhuanpan").bTest = true;
        GameRun.Click("MainMenuView(Clone)/LuckDrawButton");
        Engine.Run(1, GameRun.Step); // the wheel turns for a real prize only once the server has answered
        GameRun.Click("xingyunzhuanpan(Clone)/LuckdrawBtn");
        GameRun.Until(() => GameRun.Find("UpdateTel(Clone)") != null, 30);
        Assert.NotNull(GameRun.Find("PrizeTips/PrizeBoard/Icon/huafei50(Clone)"));

        GameRun.Click("UpdateTel(Clone)/SureButton");
        Assert.Equal("格式错误，请重新输入", GameRun.TextOf("AlertBoxViewPop(Clone)/Content"));
        // Engine.Type reports whether the text went into the field.
        Assert.True(Engine.Type(GameRun.Find("UpdateTel(Clone)/InputField"), "13800138000"));
        GameRun.Click("UpdateTel(Clone)/SureButton");
        // Waits for the server's answer to user.update.telphone before checking the kept number.
        GameRun.Until(() => GameSession.TelNumber == "13800138000", 10);
        Assert.Equal("您的兑奖手机号：13800138000", GameRun.TextOf("PrizeTips/PrizeBoard/Tel"));
    }
}
