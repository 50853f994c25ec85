using UnityEngine;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Item ids used by the server's prize strings too: "3000001:100,3000002:5" in the gift-code
    /// test pays 100 Stars and 5 Gems.
    /// </summary>
    const int Stars = 3000001, Gems = 3000002, FyyFragment = 3000101;
    const string Menu = "MainMenuView(Clone)/";

    /// <summary>
    /// Fails the test if the text cannot be typed into the object at path, then advances one step
    /// before the next click.
    /// </summary>
    static void Type(string path, string text)
    {
        Assert.True(Engine.Type(GameRun.Find(path), text));
        Engine.Tick(GameRun.Step);
    }

    // On a first start the new-player guide runs: its skip button ends it and gives a box, opened and closed as a player
    // would, which leads back to the main menu (for tests that start runs on a fresh save).
    internal static void SkipGuide()
    {
        GameRun.Until(() => GameRun.Find("NewGuideView(Clone)/SkipBtn") != null, 1);
        GameRun.Click("NewGuideView(Clone)/SkipBtn");
        // The same button is clicked twice: once to open the box, and again to close it once it is
        // found again, waiting up to 5 s.
        GameRun.Click("BaoxiangView_S(Clone)/OpenBaoxiangBtn");
        GameRun.Until(() => GameRun.Find("BaoxiangView_S(Clone)/OpenBaoxiangBtn") != null, 5);
        GameRun.Click("BaoxiangView_S(Clone)/OpenBaoxiangBtn");
    }

    // The main menu shows the save's level, the player's head photo and the red points of what is still to do;
    // the head button opens the player's info.
    [Fact]
    public void MainMenuShowsTheSaveAndOpensThePlayerInfo()
    {
        GameRun.EnterMenu();
        // A default save that has not played yet is at level 1.
        Assert.Equal("Lv.1", GameRun.TextOf(Menu + "NowLevelText"));
        Assert.NotNull(GameRun.Find(Menu + "HeadImageButton/PhotoRoot/10_XYY(Clone)"));
        Assert.NotNull(GameRun.Find(Menu + "SignInButton/RedPoint"));
        Assert.NotNull(GameRun.Find(Menu + "HeadImageButton/RedPoint"));

        GameRun.Click(Menu + "HeadImageButton");
        Assert.Equal(DKSocialPlayer.PlayerSelf.NickName, GameRun.TextOf("UserInfoView(Clone)/Name"));
    }

    // The money bar shows the save's gems and follows them (the sign-in view shows it).
    [Fact]
    public void MoneyBarFollowsTheGems()
    {
        GameRun.EnterMenu();
        int gems = GameSession.GetItemCount(Gems);
        GameRun.Click(Menu + "SignInButton");
        // The money bar is read inside the sign-in view because that view shows it; the count is
        // taken before, so any save works.
        Assert.Equal(gems.ToString(), GameRun.TextOf("MoneyView(Clone)/DiamandCountText"));
        GameRun.Click("SignInView(Clone)/SignInButton");
        // One sign-in adds 20 gems, and the bar follows without reopening.
        Assert.Equal((gems + 20).ToString(), GameRun.TextOf("MoneyView(Clone)/DiamandCountText"));
    }

    // The backpack lists the fragments (owned/needed) and the items with their counts.
    [Fact]
    public void BackpackListsFragmentsAndItems()
    {
        GameRun.EnterMenu();
        GameRun.Click(Menu + "BagButton");
        // Child 1 of each list is the entry checked here; the fragment needs 20, so a save with 7
        // shows "7/20".
        Transform fyy = GameRun.Find("BagView(Clone)/Fragments").transform.GetChild(1);
        Assert.NotNull(fyy.Find("Icon/Fragment_FYY(Clone)"));
        Assert.Equal(GameSession.GetItemCount(FyyFragment) + "/20", fyy.Find("Value").GetComponent<UnityEngine.UI.Text>().text);
        Transform bells = GameRun.Find("BagView(Clone)/Items").transform.GetChild(1);
        Assert.Equal("召唤铃铛", bells.Find("Name").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal("20", bells.Find("Value").GetComponent<UnityEngine.UI.Text>().text);
    }

    // Settings: music off is kept (the next start's AudioController reads it); a gift code the server knows
    // gives its prize once, then is refused; an empty code is not sent; a quality level reloads PlayScene.
    [Fact]
    public void SettingsKeepMusicRedeemGiftCodeOnceAndReloadForQuality()
    {
        // A fresh data folder, so the music setting and the redeemed code stay out of other tests,
        // and the reload reads this folder.
        string dir = GameRun.NewDataDir();
        GameRun.EnterMenu(dir);
        // The prize is "id:count" pairs: 100 Stars and 5 Gems.
        GameServer.AddCDKey("MENU-GIFT", "3000001:100,3000002:5");
        GameRun.Click(Menu + "SettingButton");
        GameRun.Click("GameSetting(Clone)/SettingStub/MusicBtn");
        Assert.NotNull(GameRun.Find("MusicBtn/MusicOffFlag"));

        // With the code field still empty, confirming opens no alert, which shows nothing was
        // sent.
        GameRun.Click("GiftCode/ConfirmGiftCodeBtn");
        Assert.Null(GameRun.Find("AlertBoxViewPop(Clone)"));

        // Counts are taken before redeeming, so only the code's prize is measured.
        int stars = GameSession.GetItemCount(Stars), gems = GameSession.GetItemCount(Gems);
        Type("GiftCode/InputGiftCode", "MENU-GIFT");
        GameRun.Click("GiftCode/ConfirmGiftCodeBtn");
        GameRun.Until(() => GameRun.Find("AlertBoxViewPop(Clone)") != null, 5);
        // One more step after the alert appears, before its title is read.
        Engine.Tick(GameRun.Step);
        Assert.Equal("兑换成功", GameRun.TextOf("AlertBoxViewPop(Clone)/Title"));
        Assert.Equal(stars + 100, GameSession.GetItemCount(Stars));
        Assert.Equal(gems + 5, GameSession.GetItemCount(Gems));
        GameRun.Click("AlertBoxViewPop(Clone)/Btn0");

        // The field still holds the same code, so this second confirm sends it again and the
        // server refuses it.
        GameRun.Click("GiftCode/ConfirmGiftCodeBtn");
        GameRun.Until(() => GameRun.Find("AlertBoxViewPop(Clone)") != null, 5);
        Assert.Equal("兑换失败：已经领取过了", GameRun.TextOf("AlertBoxViewPop(Clone)/Content"));
        // The refusal leaves the stars at the first redeem's total.
        Assert.Equal(stars + 100, GameSession.GetItemCount(Stars));
        Engine.Run(1.5f);

        // The quality button asks first; Btn1 confirms, and the reload is over once EnterMenuBtn
        // is found, up to 30 s.
        GameRun.Click("SettingStub/LowPhoneBtn_di");
        GameRun.Click("AlertBoxViewPop(Clone)/Btn1");
        GameRun.Until(() => GameRun.Find("EnterMenuBtn") != null, 30);
        Assert.Equal(3, PlayerPrefs.GetInt("LowPhone"));

        // Starting again from the same folder shows the music choice was kept, not just held in
        // memory.
        GameRun.Load(dir);
        Assert.False(lanrivio.AudioController.Instance.IsMusicOn());
    }

    // A name with a banned word is refused, a good one is saved and sent to the server (the next start reads it
    // back); a locked head photo is bought with gems and becomes the player's photo, here and on the server.
    [Fact]
    public void UserInfoRenamesAndBuysAHeadPhoto()
    {
        string dir = GameRun.NewDataDir();
        GameRun.EnterMenu(dir);
        GameRun.Click(Menu + "HeadImageButton");
        GameRun.Click("UserInfoView(Clone)/UpdateNickNameBtn");
        Type("UpdateNickNameView(Clone)/InputNickName", "管理员小明");
        // The banned word is refused with an alert and no rename; the 1.5 s run passes before the
        // next name is typed.
        GameRun.Click("UpdateNickNameView(Clone)/SureButton");
        Assert.Equal("非法字符！", GameRun.TextOf("AlertBoxViewPop(Clone)/Content"));
        Engine.Run(1.5f);

        Type("UpdateNickNameView(Clone)/InputNickName", "小明");
        GameRun.Click("UpdateNickNameView(Clone)/SureButton");
        // Btn1 confirms the good name; the name view then closes.
        GameRun.Click("AlertBoxViewPop(Clone)/Btn1");
        Assert.Equal("小明", GameRun.TextOf("UserInfoView(Clone)/Name"));
        Assert.Null(GameRun.Find("UpdateNickNameView(Clone)"));
        Engine.Run(1.5f);

        int gems = GameSession.GetItemCount(Gems);
        GameRun.Click("UserInfoView(Clone)/PhotoBtn");
        // This photo is locked, so choosing it asks for 50 gems first.
        GameRun.Click("ChangePhotoStub/Photo_MYY");
        Assert.Equal("确定花50宝石购买此头像么？", GameRun.TextOf("AlertBoxViewPop(Clone)/Content"));
        GameRun.Click("AlertBoxViewPop(Clone)/Btn1");
        Assert.Equal(gems - 50, GameSession.GetItemCount(Gems));
        Transform photoRoot = GameRun.Find(Menu + "HeadImageButton/PhotoRoot").transform;
        // The root keeps exactly one child: the bought photo replaces the old one rather than
        // being added beside it.
        Assert.Equal("6_MYY(Clone)", photoRoot.GetChild(photoRoot.childCount - 1).name);
        Assert.Equal(1, photoRoot.childCount);
        Assert.Equal(2, GameRun.Find("UserInfoView(Clone)/PhotoBtn").transform.childCount); // its red point and one photo

        // One second for the name and photo to reach the server before the next start reads them
        // back.
        Engine.Run(1);
        GameRun.EnterMenu(dir);
        GameRun.Click(Menu + "HeadImageButton");
        Assert.Equal("小明", GameRun.TextOf("UserInfoView(Clone)/Name"));
        Assert.Equal(PhotoInfoUI.HeadImageEnum.HeadImage_MYY, DKSocialPlayer.PlayerSelf.HeadImage2Enum());
    }

    // The first start runs the new-player guide: its words ask for each move and the run waits for it; played to
    // the temple, its box marks the guide finished, and the next start is a normal run.
    [Fact]
    public void FirstStartRunsTheGuideToItsEnd()
    {
        GameRun.EnterMenu();
        GameRun.Click(Menu + "StartGameButton");
        GameRun.Until(() => GameRun.Find("NewGuideView(Clone)/DialogRoot/DialogText") != null
            && GameRun.TextOf("NewGuideView(Clone)/DialogRoot/DialogText").Contains("向右滑动"), 5);
        Vector2 centre = new Vector2(Screen.width / 2f, Screen.height / 2f);
        // the guide's moves in order: swipes, a double tap (the pet changes), a tap (its attack), a jump
        foreach (char move in "RLLRDDUUUUURL2TU")
        {
            // The guide pauses the run while it waits for a move, so each move is made only once
            // paused.
            GameRun.Until(() => lanrivio.InGameScript.GetInstance().IsGamePaused(), 30);
            if (move == '2') Engine.Tap(centre);
            if (move == '2' || move == 'T') Engine.Tap(centre);
            else Engine.Swipe(centre, centre + (move == 'R' ? Vector2.right : move == 'L' ? Vector2.left : move == 'U' ? Vector2.up : Vector2.down) * (Screen.height / 4f));
            // The run goes on within 1 s once the guide accepts the move.
            GameRun.Until(() => !lanrivio.InGameScript.GetInstance().IsGamePaused(), 1);
        }
        // All the moves are done but the guide only finishes at the temple's box.
        Assert.False(NewGuideView.IsNewGameGuideFinish());

        GameRun.Until(() => GameRun.Find("BaoxiangView_S(Clone)/OpenBaoxiangBtn") != null, 60);
        Assert.True(NewGuideView.IsNewGameGuideFinish());
        // One step after the box shows so its button has its click bound, as in WaitFor.
        Engine.Tick(GameRun.Step);
        GameRun.Click("BaoxiangView_S(Clone)/OpenBaoxiangBtn");
        GameRun.Until(() => GameRun.Find("BaoxiangView_S(Clone)/OpenBaoxiangBtn") != null, 5);
        GameRun.Click("BaoxiangView_S(Clone)/OpenBaoxiangBtn");
        GameRun.Click(Menu + "StartGameButton");
        // Reaching the run's HUD with no guide view shows the second start is a normal run.
        GameRun.Until(() => GameRun.Find("UI_Main/GameMain_S(Clone)") != null, 5);
        Assert.Null(GameRun.Find("NewGuideView(Clone)"));
    }

    // A pop-up rule of the server opens its new pop when the main menu is entered; the login reward is claimed
    // and the pop closes. The alert's buttons and callback are used by the other tests.
    [Fact]
    public void ServerPopRuleOpensTheLoginRewardOnEnteringTheMenu()
    {
        // The rule applies to this game version only; it is cleared in finally so other tests'
        // menu entries open no pop.
        GameServer.SetPopRule(GameSession.version, "entergame_everytime", 4001020);
        try
        {
            GameRun.EnterMenu();
            Assert.Equal("登录奖励", GameRun.TextOf("NewPop_BAG_DENGLUYOULI_ID(Clone)/Name"));
            int stars = GameSession.GetItemCount(Stars), gems = GameSession.GetItemCount(Gems);
            GameRun.Click("NewPop_BAG_DENGLUYOULI_ID(Clone)/BuyBtn");
            // The login reward is 200 stars and 10 gems.
            Assert.Equal(stars + 200, GameSession.GetItemCount(Stars));
            Assert.Equal(gems + 10, GameSession.GetItemCount(Gems));
            Assert.Null(GameRun.Find("NewPop_BAG_DENGLUYOULI_ID(Clone)"));
        }
        finally
        {
            GameServer.SetPopRule(GameSession.version, "entergame_everytime");
        }
    }

    // The Fyy fragments: the first day only promises them; the next day (the server's date) the claim gives
    // the fragments still missing, which unlocks Fyy, and the button leaves the main menu.
    [Fact]
    public void FyyFragmentsAreClaimedOnTheSecondDayAndUnlockFyy()
    {
        string dir = GameRun.NewDataDir();
        try
        {
            GameRun.EnterMenu(dir);
            GameRun.Click(Menu + "FyyBtn");
            Assert.NotNull(GameRun.Find("FYYsuipianLingQu(Clone)/Tips"));
            Assert.Null(GameRun.Find("FYYsuipianLingQu(Clone)/LingQuBtn"));

            // The server's date moves one day ahead; it is reset in finally so other tests see
            // today's date.
            GameServer.DayOffset = 1;
            GameRun.EnterMenu(dir);
            GameRun.Click(Menu + "FyyBtn");
            // A fresh folder owns no fragments, so all 20 needed are still missing.
            Assert.Equal("20", GameRun.TextOf("FYYsuipianLingQu(Clone)/Fragment/Count"));
            GameRun.Click("FYYsuipianLingQu(Clone)/LingQuBtn");
            Assert.True(GameSession.IsLockClothesById(2000301));
            Assert.Null(GameRun.Find(Menu + "FyyBtn"));
            Assert.Null(GameRun.Find("FYYsuipianLingQu(Clone)"));
        }
        finally
        {
            GameServer.DayOffset = 0;
        }
    }
}
