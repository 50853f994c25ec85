/*
 * Shows gift bag 4001001 with three item rewards and sells it through the Android SDK. Start sets
 * the base amounts and the price, then DiscontUI reads the bag's RechargeBagController record and
 * adds any per-item bonus to the labels and to the moreprize fields. A successful purchase records
 * the buy, unlocks clothes 2000501, and grants the rewards including bonuses. It then removes the
 * entry once GameSession no longer allows showing the bag.
 */
using UnityEngine;
using UnityEngine.UI;

public class Item_Bag_MYY : MonoBehaviour
{
    private const int prizeDiamandCount = 20;
    private const int prizeStarCount = 1000;
    private const int prizeBellCount = 5;

    public GameObject buyBtn;
    public GameObject checkOnsaleBtn;
    public Text priceText;
    public Text starCountText;
    public Text diamandCountText;
    public Text bellCountText;

    public GameObject otherSalesPic;
    public Text otherSalesText;
    public GameObject discontPic;
    public Text discontText;

    /// <summary>
    /// Bonus amounts set by DiscontUI and added to the base rewards in PrizeItem; they stay 0 when
    /// there is no promotion.
    /// </summary>
    private int moreprizeDiamandCount = 0;
	private int moreprizeStarCount = 0;
	private int moreprizeBellCount = 0;

	private int bagId = 4001001;

    void Start()
    {
        EventTriggerListener.Get(this.buyBtn).onClick += BuyEvnet;
        EventTriggerListener.Get(this.checkOnsaleBtn).onClick += OpenBagPop;

        // Hidden by default; DiscontUI shows it only when the bag has a promotion.
        checkOnsaleBtn.SetActive(false);
        diamandCountText.text = prizeDiamandCount + "";
        starCountText.text = prizeStarCount + "";
        bellCountText.text = 5 + "";
		priceText.text = HeroLoader.GetBagPrice(bagId) + "元";

		DiscontUI ();
    }

	void OpenBagPop(GameObject sender){
		UIPopManager.ShowWindow(WindowID.WindowID_Bag_MYY);
	}

    void BuyEvnet(GameObject sender)
    {
        // A bag that may no longer be shown is removed before any payment starts.
        if (!GameSession.IsAllowShowBag(bagId))
        {
            GameObject.Destroy(this.gameObject);
            return;
        }

		AndroidSDKManagerRemote androidSDK = SDKManager.instance;
		androidSDK.BuyAndroidItem("4001001", HeroLoader.GetBagPrice(bagId), DoBuyGfitBagSuccess, accountFailure);
	}

    void DoBuyGfitBagSuccess()
    {
		// Steps run in order: record the buy, unlock the clothes, grant the items, then decide
		// whether the entry stays.
		GameSession.SaveBagBuyTimes (bagId);
        PrizeHero();
        PrizeItem();

		GameSession.TempSelectClothesId = 2000501;

		if (!GameSession.IsAllowShowBag(bagId))
        {
            GameObject.Destroy(this.gameObject);
        }
    }

	void accountFailure(){
	}

	void PrizeHero()
	{
		GameSession.SaveClothesLock (2000501);
	}

    void PrizeItem()
    {
		GameSession.ProductItemCount(new SaveItemCount[] { new SaveItemCount(3000002,  prizeDiamandCount + moreprizeDiamandCount),
				new SaveItemCount(3000001, prizeStarCount + moreprizeStarCount),
				new SaveItemCount(3000007, 5 + moreprizeBellCount)});
    }

	public void DiscontUI(){
		DKPro.DKRecharge model = Facade.getInstance().GetModule<RechargeBagController>().getModelById(bagId);
		if (ExpandDKRecharge.IsGotDeltaGoods (model) == false)
			return;
		checkOnsaleBtn.SetActive (true);
		if (model.Expandstring4.Equals ("OTHERSALES")) {
			otherSalesText.text = model.Expandstring2;
			otherSalesPic.gameObject.SetActive (true);
		} else if (model.Expandstring4.Equals ("DISCOUNTSALES")) {
			discontText.text = model.discountStr;
			discontPic.gameObject.SetActive (true);
		}
		// Each matching entry overwrites its bonus, so with duplicate keys the last one wins; for
		// example, key 3000001 with value 200 shows 1000 plus a yellow +200, and PrizeItem later
		// grants 1200.
		foreach (DKPro.DKKeyValue<int, int> dk in model.deltaGoods) {
			if (dk.key == 3000001) {
				moreprizeStarCount = dk.value;
				if (dk.value == 0) {
					starCountText.text = prizeStarCount + "";
				} else {
					starCountText.text = prizeStarCount + "<size=20><color=yellow>+" +
					dk.value + "</color></size> ";
				}
			}
			if (dk.key == 3000002) {
				moreprizeDiamandCount = dk.value;
				if (dk.value == 0) {
					diamandCountText.text = prizeDiamandCount + "";
				} else {
					diamandCountText.text = prizeDiamandCount + "<size=20><color=yellow>+" +
					dk.value + "</color></size> ";
				}
			}
			if (dk.key == 3000007) {
				moreprizeBellCount = dk.value;
				if (dk.value == 0) {
					bellCountText.text = 5 + "";
				} else {
					bellCountText.text = 5 + "<size=20><color=yellow>+" +
					dk.value + "</color></size> ";
				}
			}
		}
	}
}
