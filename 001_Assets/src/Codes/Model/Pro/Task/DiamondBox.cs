/*
 * A diamond loot box: PutInDKLuckDraw stores the candidate draws, and DoOpenBox weights them by
 * category, picks one, pays it out and copies it into the caller's result.
 */
using System.Collections.Generic;
using DKPro;
public class DiamondBox : DiamondBoxRemote, LabBoxRemote
{
    private List<DKLuckDraw> drawItems;
    public DiamondBox() { }
    private static DiamondBox emptyBox = null;
    /// <summary>
    /// Built lazily and shared, so every caller of EmptyBox sees the same instance and whatever
    /// list was last put into it.
    /// </summary>
    public static DiamondBox EmptyBox
    {
        get
        {
            if (emptyBox == null)
            {
                emptyBox = new DiamondBox();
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
        return "钻石宝箱";
    }

    public void DoOpenBox(ref DKLuckDrawResult result)
    {
        if (IsBoxValide())
        {
            LabViewModel.DrawItemsRate dirt = new LabViewModel.DrawItemsRate();
            dirt.bigawardRate = 20;
            dirt.summonRate = 481;
            dirt.heroClipRate = 2505;
            dirt.petClipRate = 2505;
            dirt.moneyRate = 2505;
            dirt.itemRate = 2004;
            // The weighted set replaces drawItems, so a later open works from this set rather than
            // from the one first stored.
            drawItems = LabViewModel.CaculateFinalDrawSet(drawItems, dirt); //结算普通开箱
            DKLuckDraw draw = LabViewModel.OpenBox(drawItems);
            ExpandDKLuckDraw.PayOffDrawString(draw);
            ExpandDKLuckDraw.GetResult(draw, ref result);
        }
        else
        {
            HDebug.Log("an error diamondBox");
        }
    }
}
