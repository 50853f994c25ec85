/*
 * Shows a paid gift bag (id 4001005) that offers fixed diamond and star counts plus optional
 * bonuses from the recharge config, and handles buying it. Each enable reports the popup, applies
 * config-driven badges and bonus amounts through DiscontUI, then fills in the base counts and the
 * price. Start wires the buy and close buttons. A purchase goes through the SDK with success and
 * failure callbacks. On success the window closes, the result is reported, a buy count is
 * recorded, and PrizeItem grants the base plus bonus amounts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DKPro;

public class Bag_ChongZhiBagView : UIBaseWindow
{

	const int prizeStarCount = 20000;

	const int prizeDiamandCount = 250;

	public GameObject buyBtn;

	public GameObject closeBtn;

	public Text priceText;

	public Text starCountText;

	public Text diamandCountText;

	public Text morestarCountText;

	public Text morediamandCountText;

	public GameObject otherSalesPic;

	public Text otherSalesText;

	public GameObject discontPic;

	public Text discontText;

	public Text descText;


	/// <summary>
	/// Bonus amounts read from the config's deltaGoods in DiscontUI; they stay 0 when no bonus is
	/// configured and are added to the fixed counts when granting.
	/// </summary>
	private int moreprizeDiamandCount;

	private int moreprizeStarCount;



	public override void InitWindowOnEnable ()
	{		
		base.InitWindowOnEnable ();
		AccountManager.getInstance().AccountPopBag("充值礼包弹窗");
		DiscontUI ();
		this.diamandCountText.text = prizeDiamandCount+"个";
		this.starCountText.text = prizeStarCount+"个";
		this.priceText.text = HeroLoader.GetBagPrice(4001005)+"元";
	}

	public override void InitWindowOnStart ()
	{
		base.InitWindowOnStart ();		
		EventTriggerListener.Get(this.buyBtn).onClick += this.BuyEvnet;
		EventTriggerListener.Get(this.closeBtn).onClick += ClosePop;
	}
		

	
	/// <summary>
	/// Sends the bag id as a string with the price from HeroLoader; the SDK then calls back
	/// DoBuyGfitBagSuccess or accountFailure.
	/// </summary>
	private void BuyEvnet(GameObject sender)
	{
		AccountManager.getInstance().AccountBtn("充值礼包");
		SDKManager.instance.BuyAndroidItem("4001005",HeroLoader.GetBagPrice(4001005),DoBuyGfitBagSuccess,accountFailure);

	}
		
	private void ClosePop(GameObject sender)
	{
		DestroyWindow ();
	}

	private void DoBuyGfitBagSuccess()
	{
		ClosePop(null);
		Dictionary<string,string> dicAccount = new Dictionary<string, string>();
		dicAccount.Add("充值礼包支付结果","支付成功");
		AccountManager.getInstance().AccountBagBuySuccess(dicAccount);
		GameSession.SaveBagBuyTimes(4001005);
		PrizeItem ();//刷新奖品系统		
	}

	private void accountFailure()
	{
		Dictionary<string,string> dicAccount = new Dictionary<string, string>();
		dicAccount.Add("充值礼包支付结果","支付取消或失败");
		AccountManager.getInstance().AccountBagBuySuccess(dicAccount);
	}



	/// <summary>
	/// Adds each fixed count to its bonus; for example, a configured bonus of 50 under 3000002
	/// grants 250 + 50 = 300 under that id.
	/// </summary>
	private void PrizeItem()
	{				
		GameSession.ProductItemCount (new SaveItemCount (3000002, prizeDiamandCount+this.moreprizeDiamandCount), new SaveItemCount (3000001, prizeStarCount+this.moreprizeStarCount));
	}
	
	public void DiscontUI()
	{
		DKRecharge itemData = Facade.getInstance().GetModule<RechargeBagController>().getModelById(4001005);
		
		// Without bonus goods the method returns before touching the badges, bonus labels or
		// descText, so they keep their prefab state.
		if(ExpandDKRecharge.IsGotDeltaGoods(itemData) == false)
		{
			return;
		}

		if (itemData.Expandstring4.Equals ("OTHERSALES")) {
			otherSalesText.text = itemData.Expandstring2;
			otherSalesPic.gameObject.SetActive(true);
		} else if (itemData.Expandstring4.Equals ("DISCOUNTSALES")) {
			discontText.text = itemData.discountStr;
			discontPic.gameObject.SetActive(true);
		}

		// Only keys 3000002 and 3000001 are read; a bonus label is shown only for a nonzero value,
		// though its text and field are set even for 0.
		foreach(DKKeyValue<int, int> temp in itemData.deltaGoods)
		{				
			if(temp.key == 3000002)
			{
				moreprizeDiamandCount = temp.value;
				morediamandCountText.text = "+"+ temp.value;			
				if(moreprizeDiamandCount != 0)morediamandCountText.gameObject.SetActive(true);			
			}
			if(temp.key == 3000001)
			{
				moreprizeStarCount = temp.value;
				morestarCountText.text = "+" + temp.value;
				if(moreprizeStarCount != 0)morestarCountText.gameObject.SetActive(true);
			}
		}
		
		string tip = itemData.Expandstring5;
		string toptip = itemData.Expandstring3;
		
		descText.text = tip + "\r\t" + toptip;
		descText.gameObject.SetActive(true);
		
	}
}
