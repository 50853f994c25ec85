/*
 * Shows the coin and diamond counts from UseItemController once at Start. ShowMoney is public and
 * can be called again to refresh the labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChooseItemMoney : MonoBehaviour
{
	[Space(30)]
	public Text coinCountText;
	public Text dianmandCountText;
	void Start()
	{
		ShowMoney();
	}
	public void ShowMoney()
	{
		//调取数据
		UseItemController uic=Facade.getInstance().GetModule<UseItemController>();
		//金币
		coinCountText.text=uic.getUseItemCountById(3000001).ToString();
		//钻石
		dianmandCountText.text = uic.getUseItemCountById(3000002).ToString();
		
	}
}
