/*
 * Serves one shared star box that reweights its stored draws with six fixed category rates before
 * LabViewModel.OpenBox picks one to pay out into result; an empty or unset draw list only logs.
 */
using System.Collections.Generic;
using DKPro;

public class StarBox:LabBoxRemote , StarBoxRemote
{
	private List<DKLuckDraw> drawItems;

	private StarBox() {
		
	}

	private static StarBox emptyBox = null;

	public static StarBox EmptyBox {
		
		get {
		
			if (emptyBox == null) {
				emptyBox = new StarBox ();
			}
		
			return emptyBox;
		}
		
	}

	public void PutInDKLuckDraw(List<DKLuckDraw> luckDrawSet) 
	{
		this.drawItems=luckDrawSet;
	}
	
	public bool IsBoxValide()
	{
		return drawItems != null && drawItems.Count > 0;
	}
	
	public string GetBoxTittle()
	{
		return "星星宝箱";
	}
	
	public void DoOpenBox(ref DKLuckDrawResult result)
	{
        if (IsBoxValide())
        {
			LabViewModel.DrawItemsRate rate;
			rate=new LabViewModel.DrawItemsRate();
			rate.bigawardRate=20;
			rate.summonRate=301;
			rate.heroClipRate=2004;
			rate.petClipRate=2204;
			rate.moneyRate=2685;
			rate.itemRate=2806;
			// The reweighted set replaces the stored list, so opening again without a new
			// PutInDKLuckDraw reweights the already reweighted set.
			drawItems=LabViewModel.CaculateFinalDrawSet(drawItems,rate);
            DKLuckDraw dkldraw = LabViewModel.OpenBox(drawItems);
            ExpandDKLuckDraw.PayOffDrawString(dkldraw);
            ExpandDKLuckDraw.GetResult(dkldraw, ref result);
        }
        else
        {
            HDebug.Log("an error starBox");
        }		
	}

	
}
