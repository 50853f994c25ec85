using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PKTests
{
    const int Stars = 3000001;

    // Nothing in the game opens the PK select window: it is opened from its WindowID.
    static void OpenPKSelect()
    {
        GameRun.EnterMenu();
        UIPopManager.ShowWindow(WindowID.WindowID_PKSelectView);
        Engine.Run(0.5f, GameRun.Step);
    }

    // Job 54: the contest takes its 500 stars, finds the robot, counts down and starts the run; the robot runs up to a
    // distance drawn from the recorded runs; the player runs past it and the result pays the contest's 1000-star win.
    [Fact]
    public void RobotDuelTakesTheFeeAndPaysTheWin()
    {
        OpenPKSelect();
        for (int i = 0; i < 5; i++) GameSession.SaveDistanceForRobat(300);
        Assert.Equal("500", GameRun.TextOf("PKSelectView(Clone)/DsdzBtn/CostText"));
        Assert.Equal("1000", GameRun.TextOf("PKSelectView(Clone)/DsdzBtn/StarText"));

        GameRun.Click("PKSelectView(Clone)/DsdzBtn");
        Assert.Equal(500, GameSession.GetItemCount(Stars));
        GameRun.Until(() => GameRun.Find("PKWaitView(Clone)/ReadyImg") != null, 5);
        string opponent = GameRun.TextOf("PKWaitView(Clone)/OpponentName");
        Assert.Equal(PKRobat.GetInstance().name, opponent);
        GameRun.Until(() => GameRun.Find("PKWaitView(Clone)") == null, 5);

        // the run carries the player to 600 m (distance = z - 50), past the robot's final distance
        lanrivio.PlayerController.GetInstance().transform.position = new Vector3(0, 0, 50 + 600);
        Engine.Run(0.5f, GameRun.Step);
        Assert.True(PKRobat.GetInstance().robatOver && PKRobat.GetInstance().isWin);

        UIPopManager.ShowWindow(WindowID.WindowID_PKResultView); // as the settlement does at the end of a PK run
        Engine.Run(0.5f, GameRun.Step);
        int robot = int.Parse(GameRun.TextOf("PKResultView(Clone)/OtherScore").Replace("米", ""));
        Assert.InRange(robot, 300 + 10, 300 + 200);
        Assert.Equal(opponent, GameRun.TextOf("PKResultView(Clone)/OtherName"));
        Assert.Equal("+1000", GameRun.TextOf("PKResultView(Clone)/WinInfo/StarText"));
        Assert.Equal(1500, GameSession.GetItemCount(Stars));
    }

    [Fact]
    public void FriendsBattleRefusedWhenShortOfStars()
    {
        OpenPKSelect();
        GameSession.ConsumeMoneyInGame(new SaveItemCount(Stars, 800));

        GameRun.Click("PKSelectView(Clone)/JydzBtn");
        Assert.Equal("星星数量不足！", GameRun.TextOf("TipsViewPop(Clone)/Bg/Content"));
        Assert.Equal(200, GameSession.GetItemCount(Stars));
        Assert.Null(GameRun.Find("PKWaitView(Clone)"));
    }

    // Job 55: SocketTest, through SocketHelper, against the stand-in PK server: it shows each answer it receives.
    [Fact]
    public void SocketTestShowsThePKServerAnswers()
    {
        if (PKServer.Address == null) Environment.SetEnvironmentVariable("GAME_PK_SERVER", PKServer.Start());
        GameRun.EnterMenu();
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
