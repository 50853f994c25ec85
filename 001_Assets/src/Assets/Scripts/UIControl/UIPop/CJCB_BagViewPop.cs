/*
 * Lists the player's fragments and items in the bag popup by cloning two hidden template elements.
 * Start hides the templates and wires the close button. Each enable clears the bag red point, then
 * adds one clone per entry of HeroLoader.fragmentIconList and HeroLoader.itemIconList, placed
 * under the template's parent.
 */
using UnityEngine;
using UnityEngine.UI;

public class new_BagViewPop : UIBaseWindow
{	
	public GameObject closeBtn;
		
	public FragmentElement fragmentModel;
	public FragmentElement itemModel;

	public override void InitWindowOnStart ()
	{
		base.InitWindowOnStart ();
		EventTriggerListener.Get(closeBtn).onClick += new EventTriggerListener.VoidDelegate (ClosePop);		
		fragmentModel.gameObject.SetActive(false);	
		itemModel.gameObject.SetActive(false);
	}
		
	public override void InitWindowOnEnable ()
	{
		base.InitWindowOnEnable ();
		GameSession.RedPointEvent (PointTypeEnum.bag, false);
		ShowFragmentRoleAndPet();
		ShowItem();
	}
		
	void ShowFragmentRoleAndPet()
	{						
		foreach(FragmentIcon temp in HeroLoader.fragmentIconList)
		{	
			string strvalue = string.Empty;
			// If either check returns true for lockRole.key, the fragment is marked as unlocked;
			// otherwise the label reads owned over required, e.g. 3 owned of 10 shows "3/10".
			if(GameSession.IsLockPetById(temp.lockRole.key) == true || GameSession.IsLockClothesById(temp.lockRole.key) == true){
				strvalue = "已解锁";
			}else{
				strvalue = GameSession.GetItemCount(temp.fragmentId)+"/"+temp.lockRole.value;
			}
			FragmentElement tempModel = Instantiate(fragmentModel) as FragmentElement;
			tempModel.valueStr = strvalue;
			tempModel.iconUrl = temp.url;
			tempModel.transform.parent = fragmentModel.transform.parent;
			tempModel.transform.localPosition = Vector3.zero;
			tempModel.transform.localScale = Vector3.one;
			tempModel.gameObject.SetActive(true);
		}
	}
		
		void ShowItem(){
			foreach(ItemIcon iconTemp in HeroLoader.itemIconList)
			{	
		// These two ids are left out of the item list; they are the ids Bag_ChongZhiBagView grants
		// with its diamond and star counts.
		if(iconTemp.itemId == 3000002||iconTemp.itemId == 3000001){
			continue;
		}else{
				FragmentElement tempModel = Instantiate(itemModel) as FragmentElement;
				tempModel.valueStr = GameSession.GetItemCount(iconTemp.itemId).ToString();
				tempModel.nameStr = iconTemp.name;
				tempModel.iconUrl = iconTemp.shopIconUrl;
				tempModel.transform.parent = itemModel.transform.parent;
				tempModel.transform.localPosition = Vector3.zero;
				tempModel.transform.localScale = Vector3.one;
				tempModel.gameObject.SetActive(true);
				}
			}
		}
			
	private void ClosePop(GameObject sender)
	{
		DestroyWindow ();
	}
}
