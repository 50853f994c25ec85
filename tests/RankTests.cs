using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RankTests
{
    const int Stars = 3000001;

    // The weekly rank of a player who scored this week: its group's title and cup, its place in the list, the week's
    // award taken once through the server, and a friend request to another player of the list.
    [Fact]
    public void RankShowsTheGroupGivesTheWeekAwardOnceAndAsksAFriend()
    {
        GameRun.EnterMenu();
        string dir = GameRun.NewDataDir();
        GameRun.EnterMenu(dir);
        // The score is uploaded, given 4 s to reach the server, and read back by entering the menu
        // again.
        UploadProxy.GetInstance().DoUploadScore(1200); // what the settlement of a run sends
        Engine.Run(4, GameRun.Step);
        GameRun.EnterMenu(dir);

        GameRun.Click("MainMenuView(Clone)/RankButton");
        Assert.Equal("新手一段", Title());
        Assert.NotNull(GameRun.Find("MyRankCup/Cup(Clone)/CupParent/RankCup_Image_1(Clone)"));
        // The list fills from the server; the player's own entry is the one whose BgSelf is shown.
        GameRun.Until(() => Entry("RankList", e => Shown(e, "BgSelf")) != null, 5);
        Assert.Equal("1200", TextIn(Entry("RankList", e => Shown(e, "BgSelf")), "RankScore"));

        int award = int.Parse(GameRun.TextOf("MyRankContentStub/Award1Des"));
        int stars = GameSession.GetItemCount(Stars);
        Assert.True(award > 0);
        GameRun.Click("MyRankContentStub/GetAwardBtn");
        // Stars must rise by exactly the shown award, proving the server paid it.
        GameRun.Until(() => GameSession.GetItemCount(Stars) == stars + award, 10);
        Assert.NotNull(GameRun.Find("GetAwardBtn/GrayText"));
        // The success alert closes by itself within 3 s, before another player is clicked.
        GameRun.Until(() => GameRun.Find("AlertBoxViewPop(Clone)") == null, 3);

        // Another player: not the own entry, and with a place written, which skips blank entries.
        Transform other = Entry("RankList", e => !Shown(e, "BgSelf") && TextIn(e, "RankText") != "");
        Engine.Click(other.Find("ShowPlayerInfoBtn").gameObject);
        Engine.Tick(GameRun.Step);
        GameRun.Click("AlertBoxViewPop(Clone)/Btn2");
        GameRun.Until(() => AlertSays("发送请求成功"), 10);

        GameRun.EnterMenu(dir);
        GameRun.Click("MainMenuView(Clone)/RankButton");
        // After a new start the award still shows as taken, so it can be taken only once.
        Assert.NotNull(GameRun.Find("GetAwardBtn/GrayText"));

        // the week's best list builds its five places even when nobody is in the top group yet
        GameRun.Click("RankView(Clone)/RankMostBtn");
        Engine.Run(1, GameRun.Step);
        Assert.Equal(5, GameRun.Find("RankMostStub/RankMostList").transform.childCount);
    }

    // The national rank: the list user.activityscorerank answers at login, best week score first.
    [Fact]
    public void NationalRankListsThePlayersByTheWeekScore()
    {
        string dir = GameRun.NewDataDir();
        GameRun.EnterMenu(dir);
        UploadProxy.GetInstance().DoUploadScore(900);
        Engine.Run(4, GameRun.Step);
        GameRun.EnterMenu(dir);

        GameRun.Click("MainMenuView(Clone)/QuanGuoZuiQiangBtn");
        string me = GameSession.GetPlayerInfo().playerName;
        GameRun.Until(() => Entry("RankList/Content", e => TextIn(e, "PlayerName") == me && TextIn(e, "RankScore") == "900") != null, 5);
        Transform list = GameRun.Find("QuanGuoZuiQiang(Clone)/RankList/Content").transform;
        // Places count from 1 in list order and scores never rise; starting at int.MaxValue lets
        // the first entry pass.
        int last = int.MaxValue;
        for (int i = 0; i < list.childCount; i++)
        {
            Assert.Equal((i + 1).ToString(), TextIn(list.GetChild(i), "RankText"));
            int score = int.Parse(TextIn(list.GetChild(i), "RankScore"));
            Assert.True(score <= last);
            last = score;
        }
    }

    // Two players from two data folders: A asks B by B's id (an empty id is refused), B accepts and sends a gift,
    // A receives it once.
    [Fact]
    public void FriendsAskAcceptAndGiveAGiftReceivedOnce()
    {
        string dirA = GameRun.NewDataDir(), dirB = GameRun.NewDataDir();
        GameRun.EnterMenu(dirB);
        string idB = DKSocialPlayer.PlayerSelf.UserId;
        GameRun.EnterMenu(dirA);
        string idA = DKSocialPlayer.PlayerSelf.UserId;

        OpenFriends();
        GameRun.Click("FriendsView(Clone)/FriendMessageBtn");
        GameRun.Click("FriendsMessage/AddFriendsBtn");
        GameRun.Click("MakeFriends/AddBtn");
        // The id field is still empty here, and the rule shown is why it is refused.
        Assert.True(AlertSays("好友ID只能是数字且长度一定是大于3位哦"));
        GameRun.Until(() => GameRun.Find("AlertBoxViewPop(Clone)") == null, 3);
        Engine.Type(GameRun.Find("MakeFriends/IdInput"), "100" + idB);
        GameRun.Click("MakeFriends/AddBtn");
        GameRun.Until(() => AlertSays("发送请求成功"), 10);

        GameRun.EnterMenu(dirB);
        OpenFriends();
        GameRun.Click("FriendsView(Clone)/FriendMessageBtn");
        WaitFor("MakeFriendsUI(Clone)/ConfirmBtn", 5);
        GameRun.Click("MakeFriendsUI(Clone)/ConfirmBtn");
        WaitFor("FriendsInfo(Clone)/FriendsNameText", 10);
        // B's only request came from A, so A is B's first friend.
        Assert.Equal(idA, DKSocialPlayer.PlayerSelf.FriendsSet.MyFriends[0].UserId);
        GameRun.Click("FriendsInfo(Clone)/PhotoBtn");
        GameRun.Click("AlertBoxViewPop(Clone)/Btn0");
        GameRun.Click("SendGift/GiftBtn1");
        GameRun.Click("SendGift/ConfirmBtn");
        GameRun.Until(() => AlertSays("赠送成功,再送其他好友吧"), 10);

        GameRun.EnterMenu(dirA);
        OpenFriends();
        // Counted before receiving, so the gift is measured as exactly one.
        int doubleScore = GameSession.GetItemCount(StaticResourceInfo.Item_DoubleScore_ID);
        GameRun.Click("FriendsInfo(Clone)/GetGiftBtn");
        GameRun.Until(() => GameSession.GetItemCount(StaticResourceInfo.Item_DoubleScore_ID) == doubleScore + 1, 10);
        Assert.NotNull(GameRun.Find("FriendsInfo(Clone)/AreadyGetBtn"));

        // After a new start the gift cannot be taken again and the count stays one higher.
        GameRun.EnterMenu(dirA);
        OpenFriends();
        Assert.Null(GameRun.Find("FriendsInfo(Clone)/GetGiftBtn"));
        Assert.Equal(doubleScore + 1, GameSession.GetItemCount(StaticResourceInfo.Item_DoubleScore_ID));
    }

    static void OpenFriends()
    {
        GameRun.Click("MainMenuView(Clone)/FriendButton");
        // A player with friends shows a friend entry, one without shows NoticeText; either ends
        // the wait, then one step binds the clicks.
        GameRun.Until(() => GameRun.Find("FriendsInfo(Clone)/FriendsNameText") != null || GameRun.Find("NoticeText") != null, 5);
        Engine.Tick(GameRun.Step);
    }

    /// <summary>Waits for an object to show, then one frame more for its Start (where the game binds its clicks).</summary>
    static void WaitFor(string path, float seconds)
    {
        GameRun.Until(() => GameRun.Find(path) != null, seconds);
        Engine.Tick(GameRun.Step);
    }

    /// <summary>
    /// The rank title is split over four texts, T1 to T4, joined in order.
    /// </summary>
    static string Title()
    {
        string title = string.Empty;
        for (int i = 1; i <= 4; i++) title += GameRun.TextOf("RankView(Clone)/Tittle/T" + i);
        return title;
    }

    /// <summary>
    /// A missing child counts as not shown; only the child's own active flag is read.
    /// </summary>
    static bool Shown(Transform entry, string child)
    {
        Transform t = entry.Find(child);
        return t != null && t.gameObject.activeSelf;
    }

    static string TextIn(Transform entry, string child)
    {
        // Throws if the entry has no such child, so a changed list layout fails the test.
        return entry.Find(child).GetComponent<Text>().text;
    }

    static bool AlertSays(string content)
    {
        // False while no alert is open, so it can be polled.
        GameObject alert = GameRun.Find("AlertBoxViewPop(Clone)/Content");
        return alert != null && alert.GetComponent<Text>().text == content;
    }

    /// <summary>The first shown entry of a rank list that matches.</summary>
    static Transform Entry(string listPath, Func<Transform, bool> match)
    {
        // Inactive children are skipped; null when no shown entry matches. The list itself must
        // exist.
        Transform list = GameRun.Find(listPath).transform;
        for (int i = 0; i < list.childCount; i++)
            if (list.GetChild(i).gameObject.activeSelf && match(list.GetChild(i))) return list.GetChild(i);
        return null;
    }
}
