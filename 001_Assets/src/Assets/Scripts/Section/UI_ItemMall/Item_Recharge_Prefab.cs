/*
 * Shows one recharge offer from rechargeModel, which must be set before the object is enabled, and
 * hands the purchase to RechargeAndBuy when the button is clicked. OnEnable resets every promotion
 * label and the bonus count. DiscontUI then reapplies any promotion from the RechargeController
 * record with the same rechargeId, so each enable starts from a clean state. Start loads the
 * background prefab from Resources and wires the click once.
 */
using UnityEngine;
using UnityEngine.UI;

public class Item_Recharge_Prefab : MonoBehaviour
{
    [HideInInspector]
    public RechargeIcon rechargeModel;
    public GameObject buyBtn;
    public Transform bgParent;
    public Text nameText;
    public Text descText;
    public Text priceText;
    public GameObject discountPic;
    public GameObject otherSalePic;
    public Text discountText;
    public Text otherSaleText;
    public Text activityDescText;

    /// <summary>
    /// Extra units of buyItem taken from the promotion's deltaGoods, reset to 0 on each enable.
    /// </summary>
    private int moreBuyItemCount = 0;


    void OnEnable()
    {
		discountPic.gameObject.SetActive (false);
		otherSalePic.gameObject.SetActive (false);
		discountText.text = string.Empty;
		otherSaleText.text = string.Empty;
		activityDescText.text = string.Empty;

        moreBuyItemCount = 0;
        nameText.text = rechargeModel.name;
        descText.text = rechargeModel.buyDesc;
        priceText.text = rechargeModel.price + "元";

        DiscontUI();
    }

    void Start()
    {
        // Removes any previous background before instantiating the one named by bgUrl.
        foreach (Transform t in bgParent)
        {
            GameObject.Destroy(t.gameObject);
        }
        Transform trans = GameObject.Instantiate(Resources.Load<Transform>(rechargeModel.bgUrl));
        trans.parent = bgParent;
        trans.localScale = Vector3.one;
        trans.localPosition = Vector3.zero;
        trans.gameObject.SetActive(true);

        EventTriggerListener.Get(this.buyBtn).onClick += DoClick;
    }

	public void DiscontUI(){
		DKPro.DKRecharge model = Facade.getInstance().GetModule<RechargeController>().getModelById(rechargeModel.rechargeId);
		// With no promotion, the labels keep the empty state that OnEnable left.
		if (ExpandDKRecharge.IsGotDeltaGoods (model) == false)
			return;
		// Expandstring4 picks which badge shows; any other value shows neither badge, but the
		// bonus and activity text below still apply.
		if (model.Expandstring4.Equals ("OTHERSALES")) {
			otherSaleText.text = model.Expandstring2;
			otherSalePic.SetActive (true);
		} else if (model.Expandstring4.Equals ("DISCOUNTSALES")) {
			discountText.text = model.discountStr;
			discountPic.gameObject.SetActive (true);
		}
		// Because of the break, only the first entry keyed by buyItem's id counts; a value of 10
		// appends a yellow +10 to buyDesc.
		foreach (DKPro.DKKeyValue<int, int> dk in model.deltaGoods) {
			if (dk.key == rechargeModel.buyItem.itemId) {
				moreBuyItemCount = dk.value;
				if (dk.value == 0) {
					descText.text = rechargeModel.buyDesc;
				} else {
					descText.text = rechargeModel.buyDesc + "<size=20><color=yellow>+" +
					dk.value + "</color></size> ";
				}
				break;
			}
		}
		string desc1 = model.Expandstring5;
		string desc2 = model.Expandstring3;
		activityDescText.text = desc1 + "\r\t" + desc2;
		activityDescText.gameObject.SetActive (true);
	}

    public void DoClick(GameObject sender)
    {
        CheckRecharge();

    }

	public void CheckRecharge()
	{
		// Without a model there is no rechargeId to buy, so the click only logs.
		if (rechargeModel == null)
		{
			Debug.LogError("CheckRecharge Suc error");
			return;
		}

		RechargeAndBuy.BuyItemByDuanDai(rechargeModel.rechargeId);
	}

    private void RechargeSuc()
    {
        PrizeItem();
    }

    void PrizeItem()
    {
        GameSession.ProductItemCount(new SaveItemCount(rechargeModel.buyItem.itemId, rechargeModel.buyItem.count + moreBuyItemCount));
		UIPopManager.ShowWindow(WindowID.WindowID_TipsPop, new object[] { new MessageBoxInfo() { content = "购买" + (rechargeModel.buyItem.count + moreBuyItemCount) + "个" + HeroLoader.GetItemIconByItemId(rechargeModel.buyItem.itemId).name + "成功" } });
    }
}
