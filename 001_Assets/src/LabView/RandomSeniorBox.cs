/*
 * Random box kept as one shared, lazily built instance. PutInDKLuckDraw stores the set it is
 * given. DoOpenBox chooses a category list by fixed rates, then a weighted entry within it, and
 * copies that entry into the result.
 */
using System.Collections.Generic;
using DKPro;

public class RandomSeniorBox : LabBoxRemote, RandomSeniorBoxRemote {
    private List<DKLuckDraw> drawItems;
    private RandomSeniorBox() { }
    private static RandomSeniorBox emptyBox = null;
    public static RandomSeniorBox EmptyBox
    {
        get
        {
            if (emptyBox == null)
            {
                emptyBox = new RandomSeniorBox();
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
        return "高级副本宝箱";
    }

    /// <summary>
    /// With these rates the roll gives summon for 0 to 499, hero clips for 500 to 2499, pet clips
    /// for 2500 to 4499, money for 4500 to 6999 and items for 7000 to 9999. drawItems is replaced
    /// by the chosen list until the next PutInDKLuckDraw.
    /// </summary>
    public void DoOpenBox(ref DKLuckDrawResult result)
    {
        if (IsBoxValide())
        {
            LabViewModel.DrawItemsRate rate = new LabViewModel.DrawItemsRate();
            rate.bigawardRate = 0;
            rate.summonRate = 500;
            rate.heroClipRate = 2000;
            rate.petClipRate = 2000;
            rate.moneyRate = 2500;
            rate.itemRate = 3000;
            drawItems = LabViewModel.CaculateFinalDrawSet(drawItems, rate);
            DKLuckDraw drawResult = LabViewModel.OpenBox(drawItems);
            drawResult.PayOffDrawString();
            drawResult.GetResult(ref result);
        }
        else
        {
            HDebug.Log("an error RandomSeniorBox");
        }
    }
}
