/*
 * Shows one recharge entry in a scrolling shop list and passes taps to the shop controller.
 * UpdateUI fills the labels, icon, background and discount badge from the bound DKRecharge model,
 * but only on its first call; later calls run just the base refresh. DoClick hands that cached
 * model to ShopController.CheckRecharge. A tap before the first UpdateUI passes null, which
 * CheckRecharge logs and ignores.
 */
using UnityEngine;
using UnityEngine.UI;

public class RechargePrefab : BaseScrollPrefabView {
	public ChangeImageUtil iconImage;
	public Text nameText;
	public Text effectText;
	public Text priceText;
	//a背景，用来表示星星
	public GameObject Bga;
	//b背景，用来表示宝石
	public GameObject Bgb;
	DKPro.DKRecharge _model;
	public Color colorA;
	public Color colorB;
	[Space (30)]
	public GameObject discountObj;
	public Text discountText;
	public Sales disCountSale;
	public Sales otherSale;
	public Text saleDesc;
	public Text moreSale;
	/// <summary>
	/// Set false after the first UpdateUI, so a model bound later is not shown here; only
	/// base.UpdateUI runs again.
	/// </summary>
	bool isFirst = true;
	
	public override void UpdateUI () {
		base.UpdateUI ();
		if ( isFirst ) {
			FirstUpdate ();
			isFirst = false;
		}
	}

	private void FirstUpdate () {
		_model = this.GetModel<DKPro.DKRecharge>();
		// desc is comma-separated, and index 1 holds the amount shown in effectText. A desc with
		// fewer than two parts throws when effectText is filled.
		string[] _descs = _model.desc.Split (new char[]{','});
		var focus = string.Empty;
		// Ids other than these four leave nameText as it was and focus empty, so effectText ends
		// with the amount alone.
		if ( _model.id == 4002001 )
		{ nameText.text = "星星中"; focus = "星星";}
		if ( _model.id == 4002002 ) 
		{ nameText.text = "星星大"; focus = "星星";}
		if ( _model.id == 4002003 )
		{ nameText.text = "宝石中"; focus = "宝石"; }
		if ( _model.id == 4002004 ) 
		{ nameText.text = "宝石大"; focus = "宝石";}
		effectText.text = "可获得" + _descs [1] + focus;
		//获得物是星星的时候使用B色
		effectText.color = (_model.goods[0].key==3000002)?colorB:colorA;
		priceText.text = _model.price + "元";
		iconImage.ChangeImage (_model.icon);

		//满足是星星充值的时候，显示A，不然就显示B
		Bga.SetActive (_model.goods[0].key == 3000002);
		Bgb.SetActive (_model.goods[0].key == 3000001);

		// The badge is hidden when discountStr is null or exactly "0", and shown for any other
		// value.
		discountObj.SetActive (!(_model.discountStr == null || _model.discountStr.Equals ("0")));
		discountText.text = _model.discountStr;

		ExpandDKRecharge.RechargeNormalUI (_model,otherSale, disCountSale,saleDesc ,moreSale);
		
	}

	public override void DoClick () {
		base.DoClick ();
		Facade.getInstance().GetModule<ShopController>().CheckRecharge(_model,null);
	}
}
