/*
 * Random box kept as one shared, lazily built instance. PutInDKLuckDraw stores the set it is
 * given. DoOpenBox chooses a category list by fixed rates, then a weighted entry within it, and
 * copies that entry into the result.
 */
using System.Collections.Generic;
using DKPro;

public class RandomJuniorBox : LabBoxRemote, RandomJuniorBoxRemote {
    private List<DKLuckDraw> drawItems;
    private RandomJuniorBox() { }
    private static RandomJuniorBox emptyBox = null;
    public static RandomJuniorBox EmptyBox
    {
        get
        {
            if (emptyBox == null)
            {
                emptyBox = new RandomJuniorBox();
            }
            return emptyBox;
        }
    }

    public bool IsBoxValide()
    {
        return drawItems != null && drawItems.Count > 0;
    }

    public void PutInDKLuckDraw(List<DKLuckDraw> luckDrawSet)
    {
        drawItems = luckDrawSet;
    }


    public string GetBoxTittle()
    {
        return "中级副本宝箱";
    }

    /// <summary>
    /// With these rates the roll r from 0 to 9999 gives summon for 0 to 299, hero clips for 300 to
    /// 2599, pet clips for 2600 to 4999, money for 5000 to 7499 and items for 7500 to 9999.
    /// drawItems is replaced by the chosen list until the next PutInDKLuckDraw.
    /// </summary>
    public void DoOpenBox(ref DKLuckDrawResult result)
    {
        if (IsBoxValide())
        {
            LabViewModel.DrawItemsRate rate = new LabViewModel.DrawItemsRate();
            rate.bigawardRate = 0;
            rate.summonRate = 300;
            rate.heroClipRate = 2300;
            rate.petClipRate = 2400;
            rate.moneyRate = 2500;
            rate.itemRate = 2500;
            drawItems = LabViewModel.CaculateFinalDrawSet(drawItems, rate);
            DKLuckDraw drawResult = LabViewModel.OpenBox(drawItems);
            drawResult.PayOffDrawString();
            drawResult.GetResult(ref result);
        }
        else
        {
            HDebug.Log("an error randomJuniorBox");
        }
    }

}
