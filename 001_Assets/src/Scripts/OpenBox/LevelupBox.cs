/*
 * Serves one shared, lazily created level box. PutInDKLuckDraw stores the candidate draws, and
 * DoOpenBox lets LabViewModel.OpenBox pick one, pays it out and writes it into result, or only
 * logs when no draws are stored.
 */
using System.Collections.Generic;
using DKPro;

public class LevelupBox:LabBoxRemote,LevelupBoxRemote
{
	private List<DKLuckDraw> drawItems;
	
	private LevelupBox() {
		
	}
	
	private static LevelupBox emptyBox = null;
	
	public static LevelupBox EmptyBox {
		
		get {
			
			if (emptyBox == null) {
				emptyBox = new LevelupBox ();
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
		// Keeps the caller's list reference, so later changes to that list show up here.
		this.drawItems=luckDrawSet;
	}

	public void DoOpenBox(ref DKLuckDrawResult result)
	{
        if (IsBoxValide())
        {
            DKLuckDraw dkldraw = LabViewModel.OpenBox(drawItems);
            ExpandDKLuckDraw.PayOffDrawString(dkldraw);
            ExpandDKLuckDraw.GetResult(dkldraw, ref result);
        }
        else
        {
            HDebug.Log("an error SignBox");
        }
	}
	
	public string GetBoxTittle()
	{
		return "等级宝箱";
	}
}
