using lanrivio;
using UnityEngine;
using Xunit;

public class RunTests
{
    /// <summary>
    /// The same item id that ShopTests names Bells.
    /// </summary>
    const int Horns = 3000007;

    // From the main menu of a fresh save: the start button starts the run; the HUD shows when the start-map intro ends.
    // guideDone: as for a player whose first run went past the guide stretch (where hits only revive the hero in place).
    static PlayerController StartRun(bool guideDone = false)
    {
        GameRun.EnterMenu();
        GameRun.Click("MainMenuView(Clone)/StartGameButton");
        // The guide is skipped before the seed is set, so only the run started by the second click
        // draws from the seeded sequence.
        MenuTests.SkipGuide();
        // Marked before the seed is set, so the seeded road is the one a player past the guide
        // stretch gets.
        if (guideDone) PlayerSession.GetInstance().FinishGuideTile();
        // Anything that draws from UnityEngine.Random between this line and the second click
        // shifts the road every later test depends on.
        Random.InitState(13); // the same road every time: where the award stone shows, which dungeon comes
        GameRun.Click("MainMenuView(Clone)/StartGameButton");
        // Times out after 5 seconds if the HUD never shows, for example when the start-map intro
        // does not end.
        GameRun.Until(() => GameRun.Find("UI_Main/GameMain_S(Clone)") != null, 5);
        return PlayerController.GetInstance();
    }

    static void Swipe(Vector2 way)
    {
        Vector2 centre = new Vector2(Screen.width / 2f, Screen.height / 2f);
        // The swipe runs from the screen centre for a quarter of the screen height. At 1080 px
        // high, that is 270 px.
        Engine.Swipe(centre, centre + way * (Screen.height / 4f));
    }

    static int Score()
    {
        // Throws if the HUD score text is not a plain integer.
        return int.Parse(GameRun.TextOf("GameMain_S(Clone)/TScore"));
    }

    // The start button hides the menu and sets the hero running on the map tiles; distance and score grow on
    // the HUD, which shows the level multiplier, one heart (XYY's HP) and the horn count.
    [Fact]
    public void StartButtonSetsTheHeroRunning()
    {
        PlayerController player = StartRun();
        Assert.Null(GameRun.Find("MainMenuView(Clone)"));
        Assert.True(player.BInRun);
        Assert.Equal("*1", GameRun.TextOf("GameMain_S(Clone)/Level"));
        // A fresh save starts with 20 horns, the same count ShopTests uses as 20 bells.
        Assert.Equal("20个", GameRun.TextOf("GameMain_S(Clone)/PetIcon/SummonCount"));
        Assert.NotNull(GameRun.Find("GameMain_S(Clone)/HPList/HP1"));
        // One heart only: the second slot must not exist.
        Assert.Null(GameRun.Find("GameMain_S(Clone)/HPList/HP2"));
        float z = player.GetPlayerPositon().z;
        int score = Score();

        Engine.Run(3, GameRun.Step);

        // At least 15 units in 3 seconds, so above 5 units a second.
        Assert.True(player.GetPlayerPositon().z > z + 15);
        Assert.True(Score() > score);
        Assert.False(InGameScript.GetInstance().IsPlayerHPZero());
    }

    // Swipes move the hero between the three lanes, jump and duck (the hero's front collider shrinks under a bar);
    // the lane stops at the road's edge.
    [Fact]
    public void SwipesChangeLaneAndJump()
    {
        PlayerController player = StartRun();

        Swipe(Vector2.left);
        Engine.Run(0.3f, GameRun.Step);
        // The lanes sit at -0.7, 0 and 0.7, compared to 2 decimals. This is the left lane.
        Assert.Equal(-0.7f, player.GetPlayerPositon().x, 2);
        Swipe(Vector2.left);
        Engine.Run(0.5f, GameRun.Step);
        // A second left swipe at the road's edge leaves the hero in the left lane.
        Assert.Equal(-0.7f, player.GetPlayerPositon().x, 2);
        Swipe(Vector2.right);
        Swipe(Vector2.right);
        Engine.Run(0.3f, GameRun.Step);
        // Two right swipes before any step still take the hero across both lanes: -0.7 to 0 to
        // 0.7.
        Assert.Equal(0.7f, player.GetPlayerPositon().x, 2);

        Swipe(Vector2.up);
        Engine.Run(0.2f, GameRun.Step);
        Assert.True(player.GetPlayerPositon().y > 0.5f);
        Engine.Run(1, GameRun.Step);
        Assert.Equal(0f, player.GetPlayerPositon().y, 2);

        Swipe(Vector2.down);
        // Checked with no step after the swipe, so the collider must shrink on the swipe itself.
        Assert.Equal(0.2f, player.tFrontCollider.localScale.y, 2);
        Engine.Run(1, GameRun.Step);
        Assert.Equal(1f, player.tFrontCollider.localScale.y, 2);
    }

    // Fruit picked up on the road adds to the run's show score (10 each) and stars (6 %), on the HUD score too.
    [Fact]
    public void FruitAddsScoreAndStars()
    {
        StartRun();
        int score = Score();

        // 50 show score is five fruits at 10 each.
        GameRun.Until(() => PlayerSession.GetInstance().GetBiaoxian() >= 50, 5);

        // 6 % of 50 gives 3 stars.
        Assert.Equal(3, GameSession.GetStar());
        Assert.True(Score() >= score + 50);
    }

    // The shield on the road lasts the time HeroLoader gives its level, then wears off.
    [Fact]
    public void ShieldLastsItsTime()
    {
        StartRun();
        GameRun.Until(() => SkillController.GetInstance().GetHuDunReleaseStatus(), 10);
        // When the shield starts, its time is the full life HeroLoader gives it.
        Assert.Equal(HeroLoader.GetBasicItemLifeByBasicItemId(PlayerSession.BasicItem_HuDun), PlayerSession.GetInstance().GetHuDunReleaseTime());

        // 0.2 seconds past the life, so the check does not land on the frame where the shield
        // ends.
        Engine.Run(HeroLoader.GetBasicItemLifeByBasicItemId(PlayerSession.BasicItem_HuDun) + 0.2f, GameRun.Step);

        Assert.False(SkillController.GetInstance().GetHuDunReleaseStatus());
    }

    // With the shield, running into the hurdle only breaks the shield; without it the hit costs XYY's one life and
    // the run ends (InGameScript.SetupDeath: the death state, the distance run).
    [Fact]
    public void HitCostsALifeUnlessShielded()
    {
        PlayerController player = StartRun(guideDone: true);
        GameRun.Until(() => SkillController.GetInstance().GetHuDunReleaseStatus(), 10);
        Swipe(Vector2.left);
        // The shield must break within 3 seconds of the swipe, still before z 45. Only the shield
        // is lost.
        GameRun.Until(() => !SkillController.GetInstance().GetHuDunReleaseStatus(), 3);
        Assert.Equal(1, InGameScript.GetInstance().PlayerHP);
        Assert.True(player.GetPlayerPositon().z < 45);

        // The next hit, unshielded, ends the run; it must come within 20 seconds.
        GameRun.Until(() => PlayerSession.GetInstance().GameState_Death, 20);

        Assert.Equal(0, InGameScript.GetInstance().PlayerHP);
        Assert.True(InGameScript.GetInstance().IsGamePaused());
        Assert.True(PlayerSession.GetInstance().GetPlayerTotalRunDistance > 80);
    }

    // The HUD pet icon spends one horn and summons the pet: its bag on the hero's back, its shield, its time;
    // a tap on the screen sends the pet's attack.
    [Fact]
    public void PetIconSummonsThePetForAHorn()
    {
        StartRun();
        int horns = GameSession.GetItemCount(Horns);

        GameRun.Click("GameMain_S(Clone)/PetIcon");

        Assert.Equal(horns - 1, GameSession.GetItemCount(Horns));
        Assert.Equal((horns - 1) + "个", GameRun.TextOf("GameMain_S(Clone)/PetIcon/SummonCount"));
        Assert.True(SkillController.GetInstance().GetSummonRelease());
        Assert.True(SkillController.GetInstance().GetHuDunReleaseStatus());
        Assert.NotNull(GameRun.Find("PlayerRotation/Hero/XYY(Clone)/BeiBaoParent/xixi_beibao(Clone)"));
        // The 0.5-second margin lets the first attack and the cool-down both pass before counting.
        Engine.Run(SummonController.GetInstance().cdTime + 0.5f, GameRun.Step); // the summon's own first attack, then its cool-down
        Assert.Equal(1, SummonController.GetAttackCount());
        // A tap adds one attack at once, with no step in between.
        Engine.Tap(new Vector2(Screen.width / 2f, Screen.height / 2f));
        Assert.Equal(2, SummonController.GetAttackCount());

        // Waits one second past the pet's life for the summon to end.
        GameRun.Until(() => !SkillController.GetInstance().GetSummonRelease(), HeroLoader.GetPetIconByPetId(GameSession.CurSelectPetId).life + 1);
        Assert.Null(GameRun.Find("BeiBaoParent/xixi_beibao(Clone)"));
    }

    // The dungeon door in the middle lane leads into the dungeon; its end door brings the road back and its
    // treasure box gives score or a box for the settlement.
    [Fact]
    public void DungeonDoorLeadsToItsTreasureBox()
    {
        StartRun(guideDone: true);
        GameRun.Until(() => InGameScript.GetInstance().GetBInFuBen(), 120);
        int score = PlayerSession.GetInstance().GetBiaoxian();

        GameRun.Until(() => !InGameScript.GetInstance().GetBInFuBen(), 60);
        GameRun.Until(() => MapController.GetInstance().GetCurrentMapTile().tileId == 7000001, 20);
        Engine.Run(5, GameRun.Step);

        // The treasure box gives either a settlement box or at least 1000 show score; either one
        // passes.
        Assert.True(GameSession.openBoxQueueFromGame.Count > 0 || PlayerSession.GetInstance().GetBiaoxian() >= score + 1000);
    }

    // The stone sign in the middle lane starts the award moment: the hero flies over fruit, then comes back down.
    [Fact]
    public void StoneSignStartsTheAwardMoment()
    {
        PlayerController player = StartRun(guideDone: true);
        GameRun.Until(() => player.GetBInAwardMoment(), 60);
        int score = PlayerSession.GetInstance().GetBiaoxian();

        GameRun.Until(() => !player.GetBInAwardMoment(), 30);

        // The award moment must add more than 200 show score.
        Assert.True(PlayerSession.GetInstance().GetBiaoxian() > score + 200);
        // Back on the road: height 0 to 2 decimals.
        Assert.Equal(0f, player.GetPlayerPositon().y, 2);
    }
}
