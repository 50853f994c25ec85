/*
 * Tests the save system and purchases without the menu: StartSave points the game at a data
 * folder, resets the engine, loads HeroLoader's tables if they are still empty and starts the XML
 * save. Each test then compares GameSession item counts before and after a call, covering the save
 * read back on a later start, spending or refusal in BuyManager.Buy, a billing-refused pack and
 * draws from the lab's star box.
 */
using System;
using System.Collections.Generic;
using DKPro;
using UnityEngine;
using Xunit;

public class SaveAndBuyTests
{
    const int Stars = 3000001, Gems = 3000002;

    /// <summary>A start of the save system alone, as _setup.setup() begins it.</summary>
    static void StartSave(string dataDir)
    {
        // The folder is set before the reset and setup, so each test gets its own save.
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", dataDir);
        Engine.Reset();
        // HeroLoader's lists persist across tests, so setup runs only while they are empty.
        if (HeroLoader.heroIconList.Count == 0) HeroLoader.setup();
        XmlSaveGameData.setup();
    }

    [Fact]
    public void SaveIsReadBackOnTheNextStart()
    {
        string dir = GameRun.NewDataDir();
        StartSave(dir);
        int stars = GameSession.GetItemCount(Stars);
        BuyManager.SavePrize(Stars, 250, "test");
        XmlSaveGameData.Save();

        // Clearing the in-memory data means the second start must find the extra 250 stars through
        // the save in dir.
        XmlSaveGameData.gameData = null;
        StartSave(dir);
        Assert.Equal(stars + 250, GameSession.GetItemCount(Stars));
    }

    [Fact]
    public void BuyingSpendsWhenThereIsEnoughAndChangesNothingWhenShort()
    {
        StartSave(GameRun.NewDataDir());
        int stars = GameSession.GetItemCount(Stars), gems = GameSession.GetItemCount(Gems);
        string result = null;
        BuyManager.Buy(Stars, 300, () => result = "paid", () => result = "refused", "test");
        Assert.Equal("paid", result);
        Assert.Equal(stars - 300, GameSession.GetItemCount(Stars));

        // Asking for one gem more than is owned, e.g. 51 with 50 owned, takes the refusal path and
        // changes no count.
        BuyManager.Buy(Gems, gems + 1, () => result = "paid", () => result = "refused", "test");
        Assert.Equal("refused", result);
        Assert.Equal(gems, GameSession.GetItemCount(Gems));
    }

    [Fact]
    public void PackRefusedByBillingGrantsNothing()
    {
        StartSave(GameRun.NewDataDir());
        int gems = GameSession.GetItemCount(Gems);
        RechargeAndBuy.BuyItemByDuanDai(4002004);
        Assert.Equal(gems, GameSession.GetItemCount(Gems));
    }

    [Fact]
    public void LabBoxDrawsOneOfItsOwnRows()
    {
        StartSave(GameRun.NewDataDir());
        LabViewModel lab = new LabViewModel();
        lab.InitModelData();
        List<DKLuckDraw> starBox = lab.GetLuckDrawSetByBoxType(BoxTypeEnum.StarBox);
        Assert.NotEmpty(starBox);
        Assert.All(starBox, row => Assert.InRange(row.id, (int)BoxTypeEnum.StarBox, 11002000));
        // Each of twenty draws must return one of the rows passed in.
        for (int i = 0; i < 20; i++)
            Assert.Contains(LabViewModel.OpenBox(starBox), starBox);
    }
}
