/*
 * Random box kept as one shared, lazily built instance. PutInDKLuckDraw stores the set it is
 * given. DoOpenBox picks a category list by fixed rates, then a weighted entry within it, and
 * writes that entry into the result.
 */
using System.Collections.Generic;
using DKPro;

public class RandomFreshBox : LabBoxRemote ,RandomFreshBoxRemote{
    private List<DKLuckDraw> drawItems;
    private RandomFreshBox() { }
    private static RandomFreshBox emptyBox = null;
    public static RandomFreshBox EmptyBox
    {
        get
        {
            if (emptyBox == null)
            {
                emptyBox = new RandomFreshBox();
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
        return "初级副本宝箱";
    }

    /// <summary>
    /// These rates sum to 10000, matching the roll range in helpcaculate, and the big-award band is
    /// empty. drawItems is overwritten with the chosen category list, so a later open without a new
    /// PutInDKLuckDraw draws only from that category. An empty or unset box only logs.
    /// </summary>
    public void DoOpenBox(ref DKLuckDrawResult result)
    {
        if (IsBoxValide())
        {
            LabViewModel.DrawItemsRate rate = new LabViewModel.DrawItemsRate();
            rate.bigawardRate = 0;
            rate.summonRate = 300;
            rate.heroClipRate = 1200;
            rate.petClipRate = 1500;
            rate.moneyRate = 3000;
            rate.itemRate = 4000;
            drawItems = LabViewModel.CaculateFinalDrawSet(drawItems, rate);
            DKLuckDraw drawResult = LabViewModel.OpenBox(drawItems);
            drawResult.PayOffDrawString();
            drawResult.GetResult(ref result);
        }
        else
        {
            HDebug.Log("an error freshBox");
        }
    }
}
