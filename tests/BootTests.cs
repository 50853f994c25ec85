using UnityEngine;
using Xunit;

public class BootTests
{
    // From PlayScene with a fresh save: loading completes against the stand-in server, the enter button opens the main
    // menu under UI_Main with the player's level, and the fresh save holds its starting currency.
    [Fact]
    public void LoadingEndsInTheMainMenu()
    {
        GameRun.EnterMenu();

        Assert.True(NetWorkProxy.instance.paraseData);
        Assert.True(DKSocialPlayer.IsParaseSuccess);
        Assert.NotNull(GameRun.Find("UI_Main/MainMenuView(Clone)/StartGameButton"));
        Assert.Equal("Lv.1", GameRun.TextOf("UI_Main/MainMenuView(Clone)/NowLevelText"));
        // A fresh save starts with 1000 stars and 50 gems; the gem and star counts in HeroTests
        // and InRunTests are reckoned from these.
        Assert.Equal(1000, GameSession.GetItemCount(StaticResourceInfo.Item_Star_ID));
        Assert.Equal(50, GameSession.GetItemCount(StaticResourceInfo.Item_Diamand_ID));
    }
}
