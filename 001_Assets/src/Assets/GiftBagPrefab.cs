/*
 * Scroll-list item for one DKRecharge gift bag. UpdateUI hides the item when isShow is 0.
 * Otherwise it fills icon, name, price and goods icons, picks a background and text-effect colour
 * by type, and toggles the discount badge. When server deltas exist, it also shows the bag button
 * and delegates the sale badges and "+N" texts to BagUI. A click starts
 * ShopController.CheckRecharge; the bag button dispatches a global event chosen by the bag id.
 */
using DKPro;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Gift bag prefab.
/// </summary>
public class GiftBagPrefab : BaseScrollPrefabView{

    public ChangeImageUtil iconImage;
    public Text nameText;
    public Text descText;
    public Text priceText;
    /// <summary>
    /// Expects at least three backgrounds; ChangeBG activates index 0, 1 or 2 and hides the other
    /// two.
    /// </summary>
    public GameObject[] bgObj;
    public Outline nameOutline;
    public Shadow nameShadow;
    public Outline descOutline;
    public Shadow descShadow;
    public Image myyIcon;
    DKRecharge _model;
    /// <summary>
    /// Type-to-colour mapping: type 5 uses color1, type 4 uses color2, type 1 uses color3 and type
    /// 3 uses color4.
    /// </summary>
    public Color color1;
    public Color color2;
    public Color color3;
    public Color color4;
    /// <summary>
    /// Slots beyond the number of goods are hidden.
    /// </summary>
    public IconText[] goodsIcons;
    public HorizontalLayoutGroup layout_H;
    [Space(30f)]
    public GameObject discountObj;
    public Text discountText;
	//用于从Server获取数据
	public Sales DiscountSale;
	public Sales OtherSale;
    public Text[] moreSales;


    public GameObject go2bagUIBtn;

    protected override void Start() {
        base.Start();
        // Uses = rather than +=, so this replaces any click handler already on the button.
        EventTriggerListener.Get(go2bagUIBtn).onClick = popBagUI;

    }
    public override void UpdateUI() {
        base.UpdateUI();
        _model = GetModel<DKRecharge>();
        // Once hidden here, nothing in this class re-activates the item.
        if (_model.isShow == 0) {
            this.gameObject.SetActive(false);
			return;
		}
		FirstUpdate ();

    }

    void FirstUpdate() {
        iconImage.ChangeImage(_model.icon);
        nameText.text = _model.desc;
        priceText.text = _model.price + "元";

        int goodsCnt = _model.goods.Count;
        int deltacount = 0;
        for (int i = 0; i < goodsIcons.Length; i++) {
            if (i < goodsCnt) {
                
                if (_model.deltaGoods != null && _model.deltaGoods[i] != null && _model.deltaGoods[i].key == _model.goods[i].key) {
                    deltacount = _model.deltaGoods[i].value;
                  
                }

                // Shows the server count minus the delta, which is the client's value before Copy.
                // Example: server 120 with delta 20 shows 100.
                goodsIcons[i].SetValue(_model.goods[i].key, (_model.goods[i].value - deltacount).ToString());

            } else {
                goodsIcons[i].gameObject.SetActive(false);
            }
        }
        
        // Type 1 also overwrites the first goods slot with the spriteMyy icon and "1". Types other
        // than 1, 3, 4 and 5 leave the background and colours unchanged.
        myyIcon.gameObject.SetActive(_model.type == 1);
        switch (_model.type) {
            case 1:
                ChangeBG(0);
                goodsIcons[0].SetValue("spriteMyy", "1");
                SetTextColor(color3);
                break;
            case 3:
                ChangeBG(0);
                SetTextColor(color4);
                break;
            case 4:
                ChangeBG(1);
                SetTextColor(color2);
                break;
            case 5:
                ChangeBG(2);
                SetTextColor(color1);
                break;
        }
        // The badge is hidden when discountStr is null or "0", but its text is assigned either
        // way.
        discountObj.SetActive(!(_model.discountStr == null || _model.discountStr.Equals("0")));
        discountText.text = _model.discountStr;
		// The bag button is only activated here and never deactivated by this class.
		if (_model.IsGotDeltaGoods()) {
			go2bagUIBtn.SetActive(true);
            // Passing null for saleDesc makes BagUI skip the description text.
            _model.BagUI(OtherSale, DiscountSale, null,moreSales);
        }

    }

    void SetTextColor(Color color) {
        nameOutline.effectColor = color;
        nameShadow.effectColor = color;
        descOutline.effectColor = color;
        descShadow.effectColor = color;
    }

    void ChangeBG(int flag) {
        bgObj[0].SetActive(flag == 0);
        bgObj[1].SetActive(flag == 1);
        bgObj[2].SetActive(flag == 2);
    }

    public override void DoClick() {
        base.DoClick();
        // HiddenGiftBag is passed as the finish callback for the recharge.
        Facade.getInstance().GetModule<ShopController>().CheckRecharge(_model, new ShopController.BuyGiftBagFinish(HiddenGiftBag));
    }

    void HiddenGiftBag() {
        // Only these three bag ids disappear after purchase; the rest stay in the list.
        if (_model.id == 4001001 || _model.id == 4001003 || _model.id == 4001004) {
            this.gameObject.SetActive(false);
        }
    }

    void popBagUI(GameObject go) {
        // Ids without a case dispatch CloseMYYBag.
        GlobalEventName tempEvent = GlobalEventName.CloseMYYBag;
        switch (_model.id) {
            case 4001001:
                tempEvent = GlobalEventName.ShowMYYBag;
                break;
            case 4001002:
                tempEvent = GlobalEventName.ShowDaoJuBag;
                break;
            case 4001003:
                tempEvent = GlobalEventName.ShowXinShouBag;
                break;
            case 4001004:
                tempEvent = GlobalEventName.ShowMeiRiBag;
                break;
            case 4001005:
                tempEvent = GlobalEventName.ShowHaoHuaBag;
                break;
        }
        GlobalEvent.Dispatch(tempEvent);
    }
}
