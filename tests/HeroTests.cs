using UnityEngine;
using Xunit;

public class HeroTests
{
    /// <summary>
    /// Grants through the game's own session, then runs half a second of frames before the test
    /// checks anything.
    /// </summary>
    static void Give(int itemId, int count)
    {
        GameSession.ProductItemCount(new SaveItemCount(itemId, count));
        Engine.Run(0.5f, GameRun.Step);
    }

    static void Click(string path)
    {
        GameRun.Click(path);
        Engine.Run(0.5f, GameRun.Step);
    }

    // Hero select (role button): a hero owned through its fragments is picked for the next run; a locked try-play hero offers try-play.
    [Fact]
    public void HeroSelectPicksAnOwnedHeroForTheRun()
    {
        GameRun.EnterMenu();
        // Twenty of item 3000101 are enough for IsLockClothesById(2000301) to hold, without the
        // player opening anything.
        Give(3000101, 20);
        Assert.True(GameSession.IsLockClothesById(2000301));

        Click("RoleButton");
        Click("HeroIcons/R_XHH(Clone)");
        // XHH is not owned yet, so the window offers try-play for it.
        Assert.Equal("小灰灰", GameRun.TextOf("SelectHeroWindow/HeroNameText"));
        Assert.NotNull(GameRun.Find("SelectHeroWindow/TryPlayBtn"));
        Click("HeroIcons/R_FYY(Clone)");
        // "选用" on the use button means the hero shown is owned and can be picked.
        Assert.Equal("选用", GameRun.TextOf("UseBtn/UnLockText"));
        Click("SelectHeroWindow/UseBtn");

        // Picking closes the pop, saves the choice and puts the clothes on the hero in the scene.
        Assert.Null(GameRun.Find("HeroSelectPop(Clone)"));
        Assert.Equal(2000301, XmlSaveGameData.gameData.selectedHeroId);
        Assert.Equal(2000301, GameRun.Find("Player/PlayerRotation/Hero").GetComponentInChildren<HeroInfo>().clothesId);
    }

    // A clothes bought with gems is refused (recharge offered) while the gems are short, and unlocked once they suffice.
    [Fact]
    public void HeroSelectGemUnlockIsRefusedWhenShort()
    {
        GameRun.EnterMenu();
        Give(3000102, 350);
        Click("RoleButton");
        Click("HeroIcons/R_XXX2(Clone)");
        Click("Clothes_Xxx_cj(Clone)/SelectBtn");
        // The clothes cost 80 gems. The fresh save's 50 are 30 short, so after Give(…, 30) the
        // balance is exactly 80, and it is 0 once paid.
        Assert.Equal("80", GameRun.TextOf("SelectHeroWindow/ItemCount"));

        Click("SelectHeroWindow/UseBtn");
        // The refusal offers a gem pack instead; nothing is spent and nothing unlocks.
        Assert.StartsWith("是否购买 宝石大", GameRun.TextOf("AlertBoxViewPop(Clone)/Content"));
        Assert.False(GameSession.IsLockClothesById(2000802));
        Assert.Equal(50, GameSession.GetItemCount(StaticResourceInfo.Item_Diamand_ID));
        // Btn2 declines the offer, so the window stays for the second try.
        Click("AlertBoxViewPop(Clone)/Btn2");

        Give(StaticResourceInfo.Item_Diamand_ID, 30);
        Click("SelectHeroWindow/UseBtn");
        Assert.True(GameSession.IsLockClothesById(2000802));
        Assert.Equal(0, GameSession.GetItemCount(StaticResourceInfo.Item_Diamand_ID));
        Assert.Equal("选用", GameRun.TextOf("UseBtn/UnLockText"));
    }

    // A try-play hero sold by SMS: unpaid billing leaves it locked; once paid it is unlocked and its try-play is cleared.
    [Fact]
    public void TryPlayIsClearedOnceTheHeroIsUnlocked()
    {
        GameRun.EnterMenu();
        Click("RoleButton");
        Click("HeroIcons/R_XHH(Clone)");
        // Billing answers unpaid, so the hero stays locked and try-play is still offered.
        Click("SelectHeroWindow/UseBtn");
        Assert.False(GameSession.IsLockClothesById(2000701));
        Assert.NotNull(GameRun.Find("SelectHeroWindow/TryPlayBtn"));

        // TestPaid is static. It is reset in finally so that a failing click cannot leave later
        // tests with paid billing.
        SDKManager.TestPaid = true;
        try
        {
            Click("SelectHeroWindow/UseBtn");
        }
        finally
        {
            SDKManager.TestPaid = false;
        }
        Assert.True(GameSession.IsLockClothesById(2000701));
        Assert.False(GameSession.IsTryPlayByClothesId(2000701));
        Assert.Null(GameRun.Find("SelectHeroWindow/TryPlayBtn"));
    }

    // Unlock show: pet fragments completed unlock the pet and the window shows it.
    [Fact]
    public void UnlockShowShowsTheUnlockedPet()
    {
        GameRun.EnterMenu();
        // Twenty of item 3000201 complete pet 7000002, and the unlock show opens by itself.
        Give(3000201, 20);

        Assert.True(GameSession.IsLockPetById(7000002));
        Assert.Equal("美美", GameRun.TextOf("UnlockShowView(Clone)/Name"));
        Assert.NotNull(GameRun.Find("UnlockShowView(Clone)/Model/Pet_meimei(Clone)"));
        Click("UnlockShowView(Clone)/CloseBtn");
        Assert.Null(GameRun.Find("UnlockShowView(Clone)"));
    }

    // The role view pops on the third return home (ViewBaseData's rule list); a hero bought with fragments is paid in gems instead.
    [Fact]
    public void RoleViewUnlocksAHeroThroughBuyManager()
    {
        GameRun.EnterMenu();
        // Each call stands for one return home; the third pops the role view.
        for (int i = 0; i < 3; i++) ViewBaseData.getInstance().CheckPopRule();
        Engine.Run(1, GameRun.Step);

        Click("HeroList/HeroItem(Clone)/Model/FYY(Clone)");
        Assert.Equal("沸羊羊", GameRun.TextOf("HeroView/ClothesName"));
        // The price is in gems because the fragments are short. Btn1 accepts, so 50 − 10 = 40 gems
        // are left.
        Assert.Equal("10", GameRun.TextOf("HeroView/Price"));
        Click("HeroView/UnlockBtn");
        Assert.Equal("碎片不足，是否花费10宝石代替？", GameRun.TextOf("AlertBoxViewPop(Clone)/Content"));
        Click("AlertBoxViewPop(Clone)/Btn1");

        Assert.Equal(40, GameSession.GetItemCount(StaticResourceInfo.Item_Diamand_ID));
        Assert.True(Facade.getInstance().GetModule<ClothesController>().IsUnlockById(2000301));
        Assert.Equal("选用", GameRun.TextOf("HeroView/UnlockBtn/Text"));
        // The unlock show opens here too, as it does for fragments.
        Assert.Equal("沸羊羊", GameRun.TextOf("UnlockShowView(Clone)/Name"));
    }

    // Role view: a gem shortfall offers the 200-gem recharge 4002004, and SMS prices go to billing; unpaid, nothing changes.
    [Fact]
    public void RoleViewShortfallAndSmsGoToBilling()
    {
        GameRun.EnterMenu();
        // Opens the role view directly, without the three returns home.
        GlobalEvent.Dispatch(GlobalEventName.ShowRoleView, 1);
        Engine.Run(1, GameRun.Step);

        Click("HeroList/HeroItem(Clone)/Model/XXX(Clone)");
        Click("HeroView/UnlockBtn");
        // Btn1 accepts paying gems for XXX, but XXX costs more than the 50 held, so the recharge
        // offer follows.
        Click("AlertBoxViewPop(Clone)/Btn1");
        Assert.Equal("钻石不足！是否购买200宝石？", GameRun.TextOf("AlertBoxViewPop(Clone)/Content"));
        // Accepting the 200-gem recharge goes to billing, which stays unpaid, so the gems stay at
        // 50.
        Click("AlertBoxViewPop(Clone)/Btn1");
        Click("HeroList/HeroItem(Clone)/Model/LYY(Clone)");
        // A price in yuan goes to SMS billing; unpaid, so neither clothes checked below is
        // unlocked.
        Assert.Equal("15元", GameRun.TextOf("HeroView/Price"));
        Click("HeroView/UnlockBtn");

        Assert.Equal(50, GameSession.GetItemCount(StaticResourceInfo.Item_Diamand_ID));
        Assert.False(Facade.getInstance().GetModule<ClothesController>().IsUnlockById(2000801));
        Assert.False(Facade.getInstance().GetModule<ClothesController>().IsUnlockById(2000401));
    }

    // Skill view from the role view's skill button: the clothes' skills from Data/Skill; back returns to the role view.
    [Fact]
    public void SkillViewShowsTheHeroSkills()
    {
        GameRun.EnterMenu();
        GlobalEvent.Dispatch(GlobalEventName.ShowRoleView, 1);
        Engine.Run(1, GameRun.Step);
        Click("HeroList/HeroItem(Clone)/Model/XHH(Clone)");
        Click("HeroView/SkillBtn");

        GameObject skillView = GameRun.Find("SkillView(Clone)");
        Assert.Equal("小灰灰", GameRun.TextOf("SkillView(Clone)/HeroName"));
        // The first skill row is the template SkillItem itself; later rows are its clones.
        Assert.Equal("二段跳", GameRun.TextOf("SkillView(Clone)/SkillList/SkillItem/Name"));
        Assert.Equal("复活", GameRun.TextOf("SkillView(Clone)/SkillList/SkillItem(Clone)/Name"));
        Click("SkillView(Clone)/RoleBtn");
        // The skill view is only hidden: the object found before still exists and reads inactive.
        Assert.False(skillView.activeSelf);
        Assert.NotNull(GameRun.Find("RoleView(Clone)/HeroView"));
    }
}
