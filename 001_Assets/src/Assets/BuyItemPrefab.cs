/*
 * Scroll-list item for one store entry. The first UpdateUI resolves the DKStore and the use item
 * named by its first goods key, then fills name, icons, price and description. Every UpdateUI
 * refreshes the owned count. A click goes through ShopController.CheckBuyItem with BuySuc as the
 * finish callback; BuySuc records the purchase and refreshes the count.
 */
using DKPro;
using UnityEngine;
using UnityEngine.UI;

public class BuyItemPrefab : BaseScrollPrefabView
{
    public ChangeImageUtil iconImage;
    public Text nameText;
    public ChangeImageUtil priceIconImage;
    public Text priceText;
    public Text countText;
    public Text descText;
    public Text descEffectText;

    private DKStore _model;
	private DKUseItem dkUseItem;
    /// <summary>
    /// The static fields are filled only on the first UpdateUI. If a later model is assigned, name,
    /// icon, price and description are not refreshed, while the count still is.
    /// </summary>
    private bool isFirst = true;

    public override void UpdateUI() {
        base.UpdateUI();
        if (isFirst) {
            FirstUpdate();
            isFirst = false;
        }
		countText.text = dkUseItem.localCount.ToString ();
    }

    void FirstUpdate() {
        _model = GetModel<DKStore>();
		
        // Only the first goods entry decides which use item's name and count this row shows.
        dkUseItem = Facade.getInstance().GetModule<UseItemController>().getUseItemById(_model.goods[0].key);

        nameText.text = dkUseItem.name;
        iconImage.ChangeImage(_model.icon);
        priceIconImage.ChangeImageByObjectId(_model.price.key);
        priceText.text = _model.price.value.ToString();
		// desc holds two comma-separated parts: "a,b" puts "a" in descText and "b" in
		// descEffectText. Without a comma, strArr[1] throws.
		string[] strArr = _model.desc.Split(',');
		descText.text = strArr [0];
		descEffectText.text = strArr [1];
    }

	public override void DoClick ()
	{
		base.DoClick ();
		Facade.getInstance().GetModule<ShopController>().CheckBuyItem(_model, new BuyManager.FinishDelegate(BuySuc));
	}

	void BuySuc(){
		Facade.getInstance().GetModule<ShopController>().BuyItemSuc(_model);
		// Re-read after BuyItemSuc so the count includes the items just bought.
		countText.text = dkUseItem.localCount.ToString ();
	}


}
