using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PKTests
{
    const int Stars = 3000001;

    // The menu's PK button opens the select window.
    static void OpenPKSelect()
    {
        GameRun.EnterMenu();
        GameRun.Click("MainMenuView(Clone)/PKButton");
        // Half a second of steps lets the select window open.
        Engine.Run(0.5f, GameRun.Step);
    }

    // The contest takes its 500 stars, finds the robot, counts down and starts the run as the menu's start does:
    // the HUD shows the robot; the robot runs up to a distance drawn from the recorded runs; the player runs past it,
    // dies, and the settlement leads to the result, which pays the contest's 1000-star win.
    [Fact]
    public void RobotDuelFromTheMenuTakesTheFeeAndPaysTheWin()
    {
        // the game runs once a process: a HUD of an earlier test's run is still on the static settlement event, and a box
        // it won still waits in the static queue
        GameSession.RefreshEnterSettlementPop = null;
        GameSession.openBoxQueueFromGame.Clear();
        OpenPKSelect();
        // Five recorded runs of 300 m; the robot's distance drawn from them is later expected
        // between 310 and 500.
        for (int i = 0; i < 5; i++) GameSession.SaveDistanceForRobat(300);
        Assert.Equal("500", GameRun.TextOf("PKSelectView(Clone)/DsdzBtn/CostText"));
        Assert.Equal("1000", GameRun.TextOf("PKSelectView(Clone)/DsdzBtn/StarText"));

        GameRun.Click("PKSelectView(Clone)/DsdzBtn");
        // The default save holds 1000 stars here, so the 500 fee leaves 500.
        Assert.Equal(500, GameSession.GetItemCount(Stars));
        GameRun.Until(() => GameRun.Find("PKWaitView(Clone)/ReadyImg") != null, 5);
        string opponent = GameRun.TextOf("PKWaitView(Clone)/OpponentName");
        Assert.Equal(PKRobat.GetInstance().name, opponent);
        GameRun.Until(() => GameRun.Find("GameMain_S(Clone)/PKPlayerUI") != null, 10);
        Assert.Equal(opponent, GameRun.TextOf("GameMain_S(Clone)/PKPlayerUI/Name"));

        // the run carries the player to 600 m (distance = z - 50), past the robot's final distance
        lanrivio.PlayerController.GetInstance().transform.position = new Vector3(0, 0, 50 + 600);
        Engine.Run(0.5f, GameRun.Step);
        // At 600 m the player is past any distance the robot can draw, so the robot has stopped
        // and the player wins.
        Assert.True(PKRobat.GetInstance().robatOver && PKRobat.GetInstance().isWin);
        Assert.Equal("已经结束", GameRun.TextOf("GameMain_S(Clone)/PKPlayerUI/State"));
        Vector2 centre = new Vector2(Screen.width / 2f, Screen.height / 2f);
        Engine.Swipe(centre, centre + Vector2.left * (Screen.height / 4f));
        GameRun.Until(() => GameRun.Find("SettlementPop(Clone)/BackToMainBtn") != null, 30);
        // Stars are read just before the result so the check below counts only the 1000-star win.
        int stars = GameSession.GetItemCount(Stars);
        GameRun.Click("SettlementPop(Clone)/BackToMainBtn");

        // The score reads like "350米"; the unit is cut before parsing.
        int robot = int.Parse(GameRun.TextOf("PKResultView(Clone)/OtherScore").Replace("米", ""));
        Assert.InRange(robot, 300 + 10, 300 + 200);
        Assert.Equal(opponent, GameRun.TextOf("PKResultView(Clone)/OtherName"));
        Assert.Equal("+1000", GameRun.TextOf("PKResultView(Clone)/WinInfo/StarText"));
        Assert.Equal(stars + 1000, GameSession.GetItemCount(Stars));
    }

    [Fact]
    public void FriendsBattleRefusedWhenShortOfStars()
    {
        OpenPKSelect();
        // 800 of the save's 1000 stars are spent, leaving 200, short of the friends battle's fee.
        GameSession.ConsumeMoneyInGame(new SaveItemCount(Stars, 800));

        GameRun.Click("PKSelectView(Clone)/JydzBtn");
        Assert.Equal("星星数量不足！", GameRun.TextOf("TipsViewPop(Clone)/Bg/Content"));
        // The refusal takes no stars and opens no wait view.
        Assert.Equal(200, GameSession.GetItemCount(Stars));
        Assert.Null(GameRun.Find("PKWaitView(Clone)"));
    }

    // PK rank: the rank button asks the PK server for its leaderboard and the rank window lists it; close shuts it.
    [Fact]
    public void RankWindowListsThePKServerLeaderboard()
    {
        OpenPKSelect();
        // A finished battle is sent first, and this player is then expected at place 1.
        SocketHelper.GetInstance().SendBattleOver();

        GameRun.Click("PKSelectView(Clone)/RankBtn");
        string first = "1." + GameSession.GetPlayerInfo().playerName + " ";
        // The PK server answers asynchronously; up to 60 s.
        GameRun.Until(() => GameRun.TextOf("PKRankView(Clone)/RankText").StartsWith(first), 60);
        GameRun.Click("PKRankView(Clone)/CloseBtn");
        Engine.Tick(GameRun.Step);
        Assert.Null(GameRun.Find("PKRankView(Clone)"));
    }

    // SocketTest, through SocketHelper, against the stand-in PK server: it shows each answer it receives.
    [Fact]
    public void SocketTestShowsThePKServerAnswers()
    {
        GameRun.EnterMenu();
        // A bare object with a Text, so SocketTest writes each answer where the test reads it.
        GameObject go = new GameObject("SocketTest");
        Text text = go.AddComponent<Text>();
        SocketTest socketTest = go.AddComponent<SocketTest>();
        socketTest.text = text;

        GameRun.Until(() => text.text == "连接成功", 60);
        socketTest.SendRequestBattle();
        string user = "用户" + NetConstants.GetUserID();
        GameRun.Until(() => text.text == user + "加入,头像ID3", 60);
        socketTest.SendMyBattleOver();
        GameRun.Until(() => text.text == user + GameSession.GetPlayerInfo().playerName + "0 他的比赛3已经结束", 60);
    }
}
