using UnityEngine;
using Xunit;

public class SignInTests
{
    const int Stars = 3000001, Gems = 3000002;

    // The 7-day sign-in from the main menu: today's prize once, a second try refused with the alert, the next day
    // (the server's date) moves on, and day 7 gives the special clothes.
    [Fact]
    public void SevenDaySignInGivesEachDayOnceAndMovesOnWithTheServerDate()
    {
        string dir = GameRun.NewDataDir();
        try
        {
            GameRun.EnterMenu(dir);
            int gems = GameSession.GetItemCount(Gems);
            GameRun.Click("MainMenuView(Clone)/SignInButton");
            GameRun.Click("SignInView(Clone)/SignInButton");
            // Day 1 gives 20 gems.
            Assert.Equal(gems + 20, GameSession.GetItemCount(Gems));
            Assert.Equal("已签到", GameRun.TextOf("SignInView(Clone)/SignInButton/Text"));

            GameRun.Click("SignInView(Clone)/SignInButton");
            Assert.Equal("今天已经签到了！", GameRun.TextOf("AlertBoxViewPop(Clone)/Content"));
            // The refused second try gives nothing more.
            Assert.Equal(gems + 20, GameSession.GetItemCount(Gems));

            // The server date moves one day ahead. The menu is entered again so the sign-in reads
            // the new date.
            GameServer.DayOffset = 1;
            GameRun.EnterMenu(dir);
            GameRun.Click("MainMenuView(Clone)/SignInButton");
            GameRun.Click("SignInView(Clone)/SignInButton");
            // Day 2 gives clothes 2000301.
            Assert.True(GameSession.IsLockClothesById(2000301));

            // Six days are marked signed, so the next sign-in is day 7. The key is used as the
            // save writes it.
            EncryptedPlayerPrefs.SetInt("xyy2_SignIn_Headxyy2_SignIn_SignInDays", 6);
            // The offset grows by one to give yet another new day after day 2.
            GameServer.DayOffset = 2;
            GameRun.EnterMenu(dir);
            GameRun.Click("MainMenuView(Clone)/SignInButton");
            Assert.Equal("<color='red'>今天</color>", GameRun.TextOf("SignInView(Clone)/SevenDay/DayText"));
            GameRun.Click("SignInView(Clone)/SignInButton");
            Assert.True(GameSession.IsLockClothesById(2000601));
        }
        finally
        {
            // Reset in finally, so later tests run on the real date.
            GameServer.DayOffset = 0;
        }
    }

    // The 30-day list (nothing in the game opens it: opened as the game's rules would): only today's bar has a sign
    // button and gives its prize once; an owned hero gives its substitute gems; after the 30 days the repeat list.
    [Fact]
    public void ThirtyDaySignInClaimsOnlyTodayGivesSubstituteAndRepeats()
    {
        GameRun.EnterMenu();
        int gems = GameSession.GetItemCount(Gems);
        OpenSignInPop();
        GameRun.Click(TodaySignBtn);
        Assert.Equal(gems + 20, GameSession.GetItemCount(Gems));
        Assert.Null(GameRun.Find(TodaySignBtn));
        Assert.NotNull(GameRun.Find("SignInPop(Clone)/ScrollRect/Content/Bar(Clone)/GrayBtn"));

        // signed on an earlier day, the day-2 hero (clothes 2000301) already owned: 40 gems instead
        XmlSaveGameData.gameData.lastSaveSignDay = System.DateTime.Now.Day % 28 + 1;
        // Owned already, so the day-2 hero is replaced by its substitute gems.
        GameSession.SaveClothesLock(2000301);
        GameRun.Click("SignInPop(Clone)/CloseBtn");
        OpenSignInPop();
        GameRun.Click(TodaySignBtn);
        // 20 from the first claim plus the 40 substitute gems.
        Assert.Equal(gems + 60, GameSession.GetItemCount(Gems));

        foreach (SaveSignInfo sign in XmlSaveGameData.gameData.saveSignInfoList) sign.isSign = 1;
        // Day % 28 + 1 never equals today: day 27 gives 28, and day 31 gives 4. So the pop treats
        // today as unsigned.
        XmlSaveGameData.gameData.lastSaveSignDay = System.DateTime.Now.Day % 28 + 1;
        GameRun.Click("SignInPop(Clone)/CloseBtn");
        OpenSignInPop();
        // With all 30 days signed, the list is replaced by the repeat list.
        Assert.Equal(HeroLoader.repeatSignBarIconList.Count, XmlSaveGameData.gameData.saveSignInfoList.Count);
        Assert.NotNull(GameRun.Find(TodaySignBtn));

        // the whole list signed, the last day today: reopened, it shows every day, today's claimed
        foreach (SaveSignInfo sign in XmlSaveGameData.gameData.saveSignInfoList) sign.isSign = 1;
        // Today is already the last signed day, so no bar may offer its sign button.
        XmlSaveGameData.gameData.lastSaveSignDay = System.DateTime.Now.Day;
        GameRun.Click("SignInPop(Clone)/CloseBtn");
        OpenSignInPop();
        Engine.Run(1, GameRun.Step);
        // Every day of the list has its own bar.
        Assert.Equal(XmlSaveGameData.gameData.saveSignInfoList.Count, GameRun.Find("SignInPop(Clone)/ScrollRect/Content").GetComponentsInChildren<SignBarPrefab>().Length);
        Assert.NotNull(GameRun.Find("SignInPop(Clone)/ScrollRect/Content/Bar(Clone)/GrayBtn"));
    }

    // Level tasks in the player info window (the main menu's task button): progress from the run's jumps, a skip refused
    // when short of stars, then the other two skipped by paying (a skip is kept over a restart): the level rises, is sent to the server and shown; after a
    // restart the new level's tasks are open.
    [Fact]
    public void LevelTasksProgressSkipByPayingAndLevelUp()
    {
        string dir = GameRun.NewDataDir();
        GameRun.EnterMenu(dir);
        OpenTaskWindow();
        lanrivio.PlayerSession.GetInstance().AddTaskCount(lanrivio.TaskType.TASK_JumpTimes, 1);
        lanrivio.PlayerSession.GetInstance().AddTaskCount(lanrivio.TaskType.TASK_JumpTimes, 1);
        TaskIconPrefab[] tasks = GameRun.Find("PlayerInfoPop(Clone)/Tasks/List").GetComponentsInChildren<TaskIconPrefab>();
        Assert.Equal("任务3.累计跳跃(2/2)次", tasks[2].taskDescText.text);
        // Two jumps complete task 3, so its skip button is hidden.
        Assert.False(tasks[2].jumpBtn.activeSelf);

        // The stars are cut to exactly 50.
        GameSession.ConsumeItemCount(new SaveItemCount(Stars, GameSession.GetItemCount(Stars) - 50));
        SkipFirstTask();
        // The refused skip charges nothing, and the skip button stays.
        Assert.Equal(50, GameSession.GetItemCount(Stars));
        Assert.True(tasks[0].jumpBtn.activeSelf);
        Assert.StartsWith("是否购买 星星大", GameRun.TextOf("AlertBoxViewPop(Clone)/Content"));
        // Btn2 declines the star-pack offer and closes the alert.
        GameRun.Click("AlertBoxViewPop(Clone)/Btn2");

        // 50 + 250 = 300 stars. The first skip costs 100, leaving 200.
        GameSession.ProductItemCount(new SaveItemCount(Stars, 250));
        SkipFirstTask();
        // The restart comes before the check, so the skip must be read back from the save.
        GameRun.EnterMenu(dir);
        OpenTaskWindow();
        Assert.Equal(200, GameSession.GetItemCount(Stars));
        Assert.False(GameRun.Find("PlayerInfoPop(Clone)/Tasks/List").GetComponentsInChildren<TaskIconPrefab>()[0].jumpBtn.activeSelf);
        SkipFirstTask();
        // The last skip costs the remaining 200, and the level rises to 2.
        Assert.Equal(0, GameSession.GetItemCount(Stars));
        Assert.Equal("Lv.2", GameRun.TextOf("PlayerInfoPop(Clone)/HeroInfo/Level"));
        Assert.Equal("2", GameRun.TextOf("UpgradeLevelPop(Clone)/LevelText"));

        GameRun.EnterMenu(dir);
        // The level the server returns after a restart.
        Assert.Equal(2, DKSocialPlayer.PlayerSelf.Level);
        OpenTaskWindow();
        Assert.NotNull(GameRun.Find("PlayerInfoPop(Clone)/Tasks/List/Task(Clone)/JumpBtn"));
    }

    static void SkipFirstTask()
    {
        GameRun.Click("PlayerInfoPop(Clone)/Tasks/List/Task(Clone)/JumpBtn");
        // Btn1 confirms paying for the skip. The one-second run lets the result settle.
        GameRun.Click("AlertBoxViewPop(Clone)/Btn1");
        Engine.Run(1, GameRun.Step);
    }

    // The daily task and growth tasks in the task window: five 羊牌 picked up in runs finish the daily task, whose day
    // prize comes once when the window opens; the next day (server date) the streak moves to day 2. A growth task is
    // skipped for stars.
    [Fact]
    public void DailyTaskStreakGivesTheDayPrizeOnceAndGrowthTaskIsSkipped()
    {
        string dir = GameRun.NewDataDir();
        try
        {
            GameRun.EnterMenu(dir);
            // Five counts of 羊牌 finish the daily task.
            for (int i = 0; i < 5; i++) lanrivio.PlayerSession.GetInstance().AddTaskCount(lanrivio.TaskType.TASK_YangPaiCount, 1);
            Engine.Tick(GameRun.Step);
            Assert.Equal("5/5", GameRun.TextOf("TaskDailyTipView(Clone)/Text"));
            int stars = GameSession.GetItemCount(Stars);
            OpenTaskWindow();
            // The day prize of 1000 stars is given when the window opens.
            Assert.Equal(stars + 1000, GameSession.GetItemCount(Stars));
            GameRun.Click("PlayerInfoPop(Clone)/CloseBtn");
            OpenTaskWindow();
            // Opening the window again gives no second prize.
            Assert.Equal(stars + 1000, GameSession.GetItemCount(Stars));

            GameRun.Click("PlayerInfoPop(Clone)/Growth/List/Task/JumpBtn");
            GameRun.Click("AlertBoxViewPop(Clone)/Btn1");
            // The growth skip costs 100 stars: 1000 down to 900.
            Assert.Equal(stars + 900, GameSession.GetItemCount(Stars));
            Assert.Equal("已达成", GameRun.TextOf("PlayerInfoPop(Clone)/Growth/List/Task/JumpBtn/Text"));

            GameServer.DayOffset = 1;
            GameRun.EnterMenu(dir);
            OpenTaskWindow();
            Assert.Equal("已领取", GameRun.TextOf("PlayerInfoPop(Clone)/Daily/Day1/DayText"));
            Assert.Equal("今天", GameRun.TextOf("PlayerInfoPop(Clone)/Daily/Day2/DayText"));
        }
        finally
        {
            GameServer.DayOffset = 0;
        }
    }

    // The growth box moves on only once the group is done: the next group's tasks, and the menu's level rises.
    [Fact]
    public void FinishedGrowthGroupBoxBringsTheNextGroup()
    {
        GameRun.EnterMenu();
        OpenTaskWindow();
        GameRun.Click("PlayerInfoPop(Clone)/Growth/Box");
        // The box does nothing while the group's tasks are unfinished; the level stays at 1.
        Assert.Equal("Lv.1", GameRun.TextOf("MainMenuView(Clone)/NowLevelText"));
        foreach (TaskPrefab task in GameRun.Find("PlayerInfoPop(Clone)/Growth/List").GetComponentsInChildren<TaskPrefab>())
        {
            // The skip button is the parent of its label.
            Engine.Click(task.jumpButtonText.transform.parent.gameObject);
            Engine.Tick(GameRun.Step);
            GameRun.Click("AlertBoxViewPop(Clone)/Btn1");
        }
        string firstTask = GameRun.TextOf("PlayerInfoPop(Clone)/Growth/List/Task/Desc");

        GameRun.Click("PlayerInfoPop(Clone)/Growth/Box");
        Assert.Equal("Lv.2", GameRun.TextOf("MainMenuView(Clone)/NowLevelText"));
        Assert.NotEqual(firstTask, GameRun.TextOf("PlayerInfoPop(Clone)/Growth/List/Task/Desc"));
        Assert.Equal("跳过", GameRun.TextOf("PlayerInfoPop(Clone)/Growth/List/Task/JumpBtn/Text"));
    }

    static void OpenTaskWindow()
    {
        GameRun.Click("MainMenuView(Clone)/TaskButton");
        Engine.Run(1, GameRun.Step);
    }

    // The mileage box after runs (shown as the settlement's way back to the menu shows it): the runs' distances add up
    // towards the threshold (2940 m), the view counts the metres left, and the box opens once it is reached; after the box
    // window the view leads home again.
    [Fact]
    public void MileageBoxAddsUpRunDistancesAndOpensItsBox()
    {
        string dir = GameRun.NewDataDir();
        GameRun.EnterMenu(dir);
        MileageBoxModel mileage = Facade.getInstance().GetModuleModel<MileageBoxController, MileageBoxModel>();
        lanrivio.PlayerSession.GetInstance().GetPlayerTotalRunDistance = 1000;
        GlobalEvent.Dispatch(GlobalEventName.ShowMileageBoxView);
        Engine.Run(5, GameRun.Step);
        // 2940 m threshold minus 1000 m run leaves 1940 m.
        Assert.Equal("1940", GameRun.TextOf("MileageBoxView(Clone)/CountText"));
        GameRun.Click("MileageBoxView(Clone)/HomeBtn");
        Assert.Null(GameRun.Find("MileageBoxView(Clone)"));
        Assert.Equal(0, mileage.NowMileageLevel);

        // 1000 + 2000 = 3000 m passes 2940 m. The 60 m over it are not carried on: the distance
        // restarts at 0.
        lanrivio.PlayerSession.GetInstance().GetPlayerTotalRunDistance = 2000;
        GlobalEvent.Dispatch(GlobalEventName.ShowMileageBoxView);
        Engine.Run(6, GameRun.Step);
        Assert.Equal("0", GameRun.TextOf("MileageBoxView(Clone)/CountText"));
        Assert.Equal(1, mileage.NowMileageLevel);
        Assert.Equal(0, mileage.NowMileageDistance);

        // its box (a DistanceBox of Data/LabDraw: 500 stars) opens in the open-box window and gives its prize once
        int stars = GameSession.GetItemCount(Stars);
        Assert.Equal("距离宝箱", GameRun.TextOf("BaoxiangView_S(Clone)/BaoxiangTittle"));
        GameRun.Click("BaoxiangView_S(Clone)/OpenBaoxiangBtn");
        Engine.Run(3, GameRun.Step);
        GameRun.Click("BaoxiangView_S(Clone)/OpenBaoxiangBtn");
        // The distance box gives 500 stars.
        Assert.Equal(stars + 500, GameSession.GetItemCount(Stars));
        GameRun.Click("MileageBoxView(Clone)/HomeBtn");
        Assert.Null(GameRun.Find("MileageBoxView(Clone)"));

        // a reached distance stays finished over a restart before its box opens
        lanrivio.PlayerSession.GetInstance().GetPlayerTotalRunDistance = 6000;
        GlobalEvent.Dispatch(GlobalEventName.ShowMileageBoxView);
        Engine.Tick(GameRun.Step);
        GameRun.EnterMenu(dir);
        // The reached distance stays finished after the restart, though its box was never opened.
        Assert.Equal(1, Facade.getInstance().GetModuleModel<MileageBoxController, MileageBoxModel>().NowMileageStatue);
    }

    // An activity with a prize, put on the server by its operator: from the main menu's activity list, its details give
    // the prize once; a second claim, also after the next login, is refused.
    [Fact]
    public void ActivityPrizeIsClaimedOnce()
    {
        // Started only if no server is running yet.
        if (GameServer.BaseUrl == null) GameServer.Start();
        // Type 3 with a prize of 50 gems, open over a span that includes any test date.
        GameServer.AddActivity(1101, "登录有礼", "活动期间登录即可领取50宝石", 3, "3000002:50", "2020-01-01", "2099-12-31");
        string dir = GameRun.NewDataDir();
        GameRun.EnterMenu(dir);
        int gems = GameSession.GetItemCount(Gems);
        OpenActivityAndClaim("登录有礼");
        Assert.Equal("领取成功！", GameRun.TextOf("AlertBoxViewPop(Clone)/Content"));
        Assert.Equal(gems + 50, GameSession.GetItemCount(Gems));

        // Entering the menu again with the same save stands for the next login.
        GameRun.EnterMenu(dir);
        OpenActivityAndClaim("登录有礼");
        Assert.Equal("领过了！", GameRun.TextOf("AlertBoxViewPop(Clone)/Content"));
        Assert.Equal(gems + 50, GameSession.GetItemCount(Gems));
    }

    static void OpenActivityAndClaim(string name)
    {
        GameRun.Click("MainMenuView(Clone)/ActivityButton");
        Engine.Run(1, GameRun.Step);
        foreach (ActivityDetailBar bar in GameRun.Find("ActivityView(Clone)/List").GetComponentsInChildren<ActivityDetailBar>())
            if (bar.titleText.text == name) Engine.Click(bar.btn);
        Engine.Run(1, GameRun.Step);
        Assert.Equal(name, GameRun.TextOf("ActivityDetailView(Clone)/Name"));
        GameRun.Click("ActivityDetailView(Clone)/Prize/GetBtn");
    }

    const string TodaySignBtn = "SignInPop(Clone)/ScrollRect/Content/Bar(Clone)/SignBtn";

    static void OpenSignInPop()
    {
        // Opened by window id, since no button leads to this pop.
        UIPopManager.ShowWindow(WindowID.WindowID_SignInPop);
        Engine.Run(1, GameRun.Step);
    }
}
