using lanrivio;
using UnityEngine;
using Xunit;

public class InRunTests
{
    const int Stars = 3000001;
    const int Gems = 3000002;
    const int Milk = 3000004;

    // A run from the main menu; guideDone as for a player whose first run went past the guide stretch.
    static void StartRun(string dataDir = null, bool guideDone = true)
    {
        // The game runs once a process: a HUD of an earlier start in this test process (not ended by a settlement) is
        // still on the game's static settlement event, and a box it won still waits in the static queue.
        GameSession.RefreshEnterSettlementPop = null;
        GameSession.openBoxQueueFromGame.Clear();
        GameRun.EnterMenu(dataDir);
        GameRun.Click("MainMenuView(Clone)/StartGameButton");
        MenuTests.SkipGuide();
        if (guideDone) PlayerSession.GetInstance().FinishGuideTile();
        Random.InitState(13);
        GameRun.Click("MainMenuView(Clone)/StartGameButton");
        GameRun.Until(() => GameRun.Find("UI_Main/GameMain_S(Clone)") != null, 5);
    }

    // The hero keeps to the left lane, where the hurdles are, until a hit kills it and the revive window shows.
    static void RunIntoAHurdle()
    {
        Vector2 centre = new Vector2(Screen.width / 2f, Screen.height / 2f);
        Engine.Swipe(centre, centre + Vector2.left * (Screen.height / 4f));
        GameRun.Until(() => GameRun.Find("RelivePop(Clone)") != null, 30);
        Engine.Tick(GameRun.Step);
    }

    static float RunZ()
    {
        return PlayerController.GetInstance().GetPlayerPositon().z;
    }

    // The power-up window opens its list (the run waits): an item bought for stars on confirming (a row shown again
    // still shows its new count), one bought from the store rows for gems, a purchase refused when short; the chosen
    // item is used at the start (milk: one more life).
    [Fact]
    public void PowerUpShopBuysItemsAndUsesTheChosenOnes()
    {
        StartRun();
        GameRun.Until(() => GameRun.Find("ItemPowerUp(Clone)/Click2ShowItemList") != null, 2);
        Engine.Tick(GameRun.Step);
        GameRun.Click("ItemPowerUp(Clone)/Click2ShowItemList");
        Assert.True(InGameScript.GetInstance().IsGamePaused());
        Transform milkRow = GameRun.Find("ItemPowerUp(Clone)/ChooseItem/ItemList").transform.GetChild(1);
        Assert.NotNull(milkRow.Find("Icon/UseItem_Icon_HLJ(Clone)"));
        Assert.Equal("300", milkRow.Find("Price/PriceText").GetComponent<UnityEngine.UI.Text>().text);

        milkRow.gameObject.SetActive(false);
        milkRow.gameObject.SetActive(true);
        Assert.True(Engine.Click(milkRow.gameObject));
        Engine.Tick(GameRun.Step);
        GameRun.Click("AlertBoxViewPop(Clone)/Btn1");
        Assert.Equal(700, GameSession.GetItemCount(Stars));
        Assert.Equal(1, GameSession.GetItemCount(Milk));
        Assert.Equal("剩余1个", milkRow.Find("Count/CountText").GetComponent<UnityEngine.UI.Text>().text);
        Assert.True(Engine.Click(milkRow.gameObject));
        GameRun.Click("ItemPowerUp(Clone)/ChooseItem/Store/Store5000005");
        Assert.Equal(47, GameSession.GetItemCount(Gems));
        Assert.Equal(1, GameSession.GetItemCount(StaticResourceInfo.Item_DoubleStar_ID));
        GameRun.Click("ItemPowerUp(Clone)/ChooseItem/Store/Store5000002");
        GameRun.Click("ItemPowerUp(Clone)/ChooseItem/Store/Store5000003");
        Assert.Equal("星星不足！", GameRun.TextOf("AlertBoxViewPop(Clone)/Content"));
        Assert.Equal(200, GameSession.GetItemCount(Stars));

        GameRun.Click("ItemPowerUp(Clone)/ChooseItem/UsingItemPowerToGame");
        Assert.Equal(0, GameSession.GetItemCount(Milk));
        Assert.Equal(1, GameSession.GetItemCount(StaticResourceInfo.Item_DoubleStar_ID));
        Assert.Equal(2, InGameScript.GetInstance().PlayerHP);
        Assert.NotNull(GameRun.Find("CountDownPop(Clone)"));
        GameRun.Until(() => !InGameScript.GetInstance().IsGamePaused(), 3);
    }

    // The HUD's pause button stops the run; continue counts 3-2-1 and the hero runs on; back to the menu ends it.
    [Fact]
    public void PauseStopsTheRunAndContinueCountsDown()
    {
        StartRun();
        Engine.Run(2, GameRun.Step);
        GameRun.Click("GameMain_S(Clone)/PauseBtn");
        float z = RunZ();
        Engine.Run(1, GameRun.Step);
        Assert.Equal(z, RunZ());

        GameRun.Click("PausePop(Clone)/ContinueGame");
        Engine.Run(0.1f, GameRun.Step);
        Assert.Equal("3", GameRun.TextOf("CountDownPop(Clone)/Three"));
        Engine.Run(1, GameRun.Step);
        Assert.Equal(z, RunZ());
        GameRun.Until(() => GameRun.Find("CountDownPop(Clone)") == null, 2);
        Engine.Run(1, GameRun.Step);
        Assert.True(RunZ() > z + 3);

        GameRun.Click("GameMain_S(Clone)/PetIcon");
        GameRun.Click("GameMain_S(Clone)/PauseBtn");
        GameRun.Click("PausePop(Clone)/Back2Main");
        Assert.NotNull(GameRun.Find("UI_Main/MainMenuView(Clone)/StartGameButton"));
        Assert.Null(GameRun.Find("GameMain_S(Clone)"));
        // a pet summoned before going back to the menu is over: the pet shows again and the next run starts without it
        Assert.True(SummonController.GetInstance().summonObject.activeSelf);
        GameRun.Click("MainMenuView(Clone)/StartGameButton");
        GameRun.Until(() => GameRun.Find("UI_Main/GameMain_S(Clone)") != null, 5);
        Engine.Run(2, GameRun.Step);
        Assert.False(SkillController.GetInstance().GetSummonRelease());
    }

    // XYY has no revive skill: each death offers a revive for gems at the queue's next price (5, then 10, then 15);
    // then only the SMS revive, which billing leaves unpaid; giving up leads to the settlement.
    [Fact]
    public void DeathsOfferRevivesForGemsThenBilling()
    {
        StartRun();
        foreach (int price in new[] { 5, 10, 15 })
        {
            RunIntoAHurdle();
            Assert.Equal(price.ToString(), GameRun.TextOf("RelivePop(Clone)/ReliveBtn/DiamandRelive/PriceText"));
            int gems = GameSession.GetItemCount(Gems);
            GameRun.Click("RelivePop(Clone)/ReliveBtn");
            Assert.Equal(gems - price, GameSession.GetItemCount(Gems));
            Assert.NotNull(GameRun.Find("CountDownPop(Clone)"));
            GameRun.Until(() => !InGameScript.GetInstance().IsGamePaused(), 3);
        }

        RunIntoAHurdle();
        Assert.NotNull(GameRun.Find("RelivePop(Clone)/ReliveBtn/SmsRelive"));
        GameRun.Click("RelivePop(Clone)/ReliveBtn");
        Assert.True(InGameScript.GetInstance().IsPlayerHPZero());
        Assert.Equal(20, GameSession.GetItemCount(Gems));
        GameRun.Click("RelivePop(Clone)/CloseBtn");
        Assert.NotNull(GameRun.Find("SettlementPop(Clone)"));
    }

    // Revive refused: with fewer gems than the price, the revive is refused and the hero stays dead.
    [Fact]
    public void GemReviveRefusedWhenShort()
    {
        StartRun();
        GameSession.ConsumeItemCount(new SaveItemCount(Gems, 48));
        RunIntoAHurdle();

        GameRun.Click("RelivePop(Clone)/ReliveBtn");

        Assert.Equal("宝石数量不足！", GameRun.TextOf("TipsViewPop(Clone)/Bg/Content"));
        Assert.Equal(2, GameSession.GetItemCount(Gems));
        Assert.NotNull(GameRun.Find("RelivePop(Clone)"));
        Assert.True(InGameScript.GetInstance().IsPlayerHPZero());
    }

    // The settlement adds the run's stars and gems to the save, keeps the score as the week high and sends it
    // (user.update.info: the next login brings it back from the server); back leads to the main menu.
    [Fact]
    public void SettlementSavesTheRunAndSendsTheWeekHigh()
    {
        string dir = GameRun.NewDataDir();
        StartRun(dir);
        RunIntoAHurdle();
        int stars = GameSession.GetItemCount(Stars);
        int score = GameSession.GetScore();
        Assert.True(score > 0);
        GameRun.Click("RelivePop(Clone)/CloseBtn");

        Engine.Run(1.5f, GameRun.Step);
        Assert.Equal(score.ToString(), GameRun.TextOf("SettlementPop(Clone)/CurScoreText"));
        Assert.Equal("本周最高分:" + score, GameRun.TextOf("SettlementPop(Clone)/WeekScoreText"));
        Assert.NotNull(GameRun.Find("SettlementPop(Clone)/WeekHighScorePic"));
        int won = int.Parse(GameRun.TextOf("SettlementPop(Clone)/StarCountText"));
        Assert.Equal(stars + won, GameSession.GetItemCount(Stars));
        GameRun.Click("SettlementPop(Clone)/BackToMainBtn");
        Assert.NotNull(GameRun.Find("UI_Main/MainMenuView(Clone)"));

        GameRun.EnterMenu(dir);
        Assert.Equal(score, GameSession.GetPlayerInfo().weekHighScore);
        Assert.Equal(score, DKSocialPlayer.PlayerSelf.WeekTopScore);
    }

    // A settlement with a box (one picked up in the run) goes home through the box window, which shows the
    // mileage window with the run's distance added once.
    [Fact]
    public void SettlementWithABoxGoesHomeThroughTheMileageWindow()
    {
        StartRun();
        RunIntoAHurdle();
        GameSession.AddBaoXiangFromGame(lanrivio.BoxTypeEnum.JUNIOR);
        GameRun.Click("RelivePop(Clone)/CloseBtn");
        Engine.Run(1.5f, GameRun.Step);
        GameRun.Click("SettlementPop(Clone)/OpenBoxBtn");
        GameRun.Click("BaoxiangView_S(Clone)/OpenBaoxiangBtn");
        Engine.Run(3, GameRun.Step);
        GameRun.Click("BaoxiangView_S(Clone)/OpenBaoxiangBtn");

        Assert.NotNull(GameRun.Find("MileageBoxView(Clone)"));
        Assert.Equal((int)PlayerSession.GetInstance().GetPlayerTotalRunDistance,
            Facade.getInstance().GetModuleModel<MileageBoxController, MileageBoxModel>().NowMileageDistance);
    }

    // A run's own jump, score and stars count for the growth tasks at its end (the mileage window); the next
    // run counts only its own, a one-run task keeps the best run, and the jumps of two runs finish their task.
    [Fact]
    public void RunEventsCountForTheGrowthTasksOncePerRun()
    {
        StartRun();
        var tasks = Facade.getInstance().GetModule<TaskController>().inProgressGrowthTask;
        int best = 0, won = 0;
        for (int run = 0; run < 2; run++)
        {
            Vector2 centre = new Vector2(Screen.width / 2f, Screen.height / 2f);
            Engine.Run(1, GameRun.Step);
            Engine.Swipe(centre, centre + Vector2.up * (Screen.height / 4f));
            RunIntoAHurdle();
            best = System.Math.Max(best, GameSession.GetScore());
            GameRun.Click("RelivePop(Clone)/CloseBtn");
            Engine.Run(1.5f, GameRun.Step);
            won += int.Parse(GameRun.TextOf("SettlementPop(Clone)/StarCountText"));
            GameRun.Click("SettlementPop(Clone)/BackToMainBtn");

            Assert.NotNull(GameRun.Find("MileageBoxView(Clone)"));
            Assert.Equal(best, tasks[0].progress);                        // 单局得分500分: the best run
            Assert.Equal(won, tasks[1].progress);                         // 累计获得星星50个
            Assert.Equal(run + 1, tasks[2].progress);                     // 累计跳跃2次: one jump a run
            GameRun.Click("MileageBoxView(Clone)/HomeBtn");
            Engine.Run(1, GameRun.Step);
            GameRun.Click("MainMenuView(Clone)/StartGameButton");
            GameRun.Until(() => GameRun.Find("UI_Main/GameMain_S(Clone)") != null, 5);
        }
        Assert.Equal(-1, tasks[2].statue);
    }

    // The run starts with the level's tasks on show; at the settlement its stars count once for 累计获得星星, the tasks
    // left are skipped for stars, and the last one raises the level: the level-up window shows the new level and its score bonus.
    [Fact]
    public void RunStartShowsTheTasksAndSkippingThemLevelsUp()
    {
        StartRun();
        Assert.StartsWith("任务1.单局得分(", GameRun.TextOf("StartGameTaskTipsPop(Clone)/MoveTrans/Task(Clone)/DescText"));
        RunIntoAHurdle();
        GameRun.Click("RelivePop(Clone)/CloseBtn");
        int stars = int.Parse(GameRun.TextOf("SettlementPop(Clone)/StarCountText"));
        Assert.NotEqual(0, stars);
        Assert.Equal(stars, GameSession.GetSaveTaskProgressInfoByTaskId(StaticResourceInfo.TASK_totalStart_ID).haveCount);   // 累计获得星星: the run once

        while (GameSession.GetPlayerInfo().level == 1)
        {
            GameRun.Until(() => GameRun.Find("SettlementPop(Clone)/InvokeTask/Task(Clone)/JumpBtn") != null, 3);
            Engine.Tick(GameRun.Step);
            GameRun.Click("SettlementPop(Clone)/InvokeTask/Task(Clone)/JumpBtn");
            GameRun.Click("AlertBoxViewPop(Clone)/Btn1");
        }

        Assert.Equal(2, GameSession.GetPlayerInfo().level);
        Assert.Equal("2", GameRun.TextOf("UpgradeLevelPop(Clone)/LevelText"));
        Engine.Run(2.5f, GameRun.Step);
        Assert.Equal("得分加成:2倍", GameRun.TextOf("UpgradeLevelPop(Clone)/BonusText"));
    }

    // As the run nears 500 m a map line begins with box ground; its box, reached, gives its prize (score, gems or
    // a box for the settlement) and the box progress starts again toward 1000 m.
    [Fact]
    public void BoxGroundNear500MetresGivesItsPrize()
    {
        StartRun();
        PlayerSession session = PlayerSession.GetInstance();
        GameRun.Until(() => session.RealBoxTilePos > 0, 60);
        Assert.InRange(session.RealBoxTilePos, 350, 500);

        GameRun.Until(() => session.StartBoxTilePos == 500, 30);

        Assert.Equal(1000, session.NextBoxPos);
        Assert.True(session.GetScore() + GameSession.CollectDiamandCount + GameSession.openBoxQueueFromGame.Count > 0);
    }

    // With no ad to be had (the loading's interstitial request answers none), a run that dies reaches the revive
    // and the settlement; the ad revive grants nothing; analytics records the run's events.
    [Fact]
    public void RunThatDiesReachesReviveAndSettlementWithoutAnAd()
    {
        StartRun();
        int events = AccountManager.getInstance().Events.Count;
        RunIntoAHurdle();
        Assert.NotNull(GameRun.Find("RelivePop(Clone)/CloseBtn"));

        GameRun.Click("RelivePop(Clone)/CloseBtn");

        Assert.NotNull(GameRun.Find("SettlementPop(Clone)/BackToMainBtn"));
        Assert.Contains(System.Linq.Enumerable.Skip(AccountManager.getInstance().Events, events), e => e.Key == "AccountDistance" && e.Value != "0");
    }
}
