/*
 * A distance loot box that opens the same way as the diamond box but gives weight only to the
 * money category.
 */
using System.Collections.Generic;
using DKPro;
public class DistanceBox : DistanceBoxRemote, LabBoxRemote
{
    private List<DKLuckDraw> drawItems;
    /// <summary>
    /// The private constructor leaves Emptybox as the only way to get an instance, and that one
    /// instance is shared together with its stored draw list.
    /// </summary>
    private DistanceBox() { }
    private static DistanceBox emptybox = null;
    public static DistanceBox Emptybox
    {
        get
        {
            if (emptybox == null)
            {
                emptybox = new DistanceBox();
            }
            return emptybox;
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
        return "距离宝箱";
    }
    public void DoOpenBox(ref DKLuckDrawResult result)
    {
        if (IsBoxValide())
        {
            LabViewModel.DrawItemsRate dirt = new LabViewModel.DrawItemsRate();
            dirt.bigawardRate = 0;
            dirt.summonRate = 0;
            dirt.heroClipRate = 0;
            dirt.petClipRate = 0;
            dirt.moneyRate = 10000;
            dirt.itemRate = 0;
            // As in the diamond box, the weighted set overwrites drawItems for later opens.
            drawItems = LabViewModel.CaculateFinalDrawSet(drawItems, dirt); //结算普通开箱
            DKLuckDraw draw = LabViewModel.OpenBox(drawItems);
            ExpandDKLuckDraw.PayOffDrawString(draw);
            ExpandDKLuckDraw.GetResult(draw, ref result);
        }
        else
        {
            HDebug.Log("an error starBox");
        }
    }
}
