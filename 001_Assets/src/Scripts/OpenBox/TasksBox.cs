/*
 * Serves one shared task-chain box whose openings reweight the stored draws so that only the
 * summon and money categories get non-zero rates, 3333 and 6666, before LabViewModel.OpenBox picks
 * one and pays it into result.
 */
using System.Collections.Generic;
using DKPro;

public class TasksBox:LabBoxRemote , TasksBoxRemote
{
	private List<DKLuckDraw> drawItems;

	private TasksBox() {
		
	}

	private static TasksBox emptyBox = null;
	
	public static TasksBox EmptyBox {
		
		get {
			
			if (emptyBox == null) {
				emptyBox = new TasksBox ();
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
		this.drawItems=luckDrawSet;
	}

	public string GetBoxTittle()
	{
		return "连续任务宝箱";
	}
	
	public void DoOpenBox(ref DKLuckDrawResult result)
	{
        if (IsBoxValide())
        {
			LabViewModel.DrawItemsRate rate;
			rate=new LabViewModel.DrawItemsRate();
			rate.bigawardRate=0;
			rate.summonRate=3333;
			rate.heroClipRate=0;
			rate.petClipRate=0;
			rate.moneyRate=6666;
			rate.itemRate=0;
			// As in the star box, the result overwrites drawItems, so each later opening starts
			// from the previously reweighted set.
			drawItems=LabViewModel.CaculateFinalDrawSet(drawItems,rate);
			DKLuckDraw dkldraw = LabViewModel.OpenBox(drawItems);
            ExpandDKLuckDraw.PayOffDrawString(dkldraw);
            ExpandDKLuckDraw.GetResult(dkldraw, ref result);
        }
        else
        {
            HDebug.Log("an error SignBox");
        }		
	}

	
}
