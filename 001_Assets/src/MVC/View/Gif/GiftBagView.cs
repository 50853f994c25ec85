/*
 * Base window for purchasable gift bags. On start it hooks the buy and close buttons and looks up
 * the DKRecharge entry for giftBagId. Subclasses override DoBuyGfitBag to start a payment, calling
 * the base first so a missing entry is looked up again. On success the base grants the bag's
 * goods, updates buy counts in ShopController and hides the window.
 */
using UnityEngine;
using UnityEngine.UI;

public class GiftBagView : UIBaseWindow
{
	[Space(20)]
	
	public int giftBagId;

    public GameObject buyButton;


	protected DKPro.DKRecharge _giftModel;

    public GameObject closeBtn;
    

	public override void InitWindowOnStart()
	{
		base.InitWindowOnStart();
		EventTriggerListener.Get(buyButton.gameObject).onClick += BuyGiftBagHandler;
        EventTriggerListener.Get(closeBtn.gameObject).onClick += ClosePop;
		_giftModel = Facade.getInstance().GetModule<RechargeBagController>().getModelById(giftBagId);
	}


	void ShowNextView()
    {
        CloseCallBack();
    }

    void ClosePop(GameObject sender)
    {
        HideWindow();
    }
    
	private void CloseCallBack()
    {
		ViewBaseData.getInstance().TryPlayOverPopRoleView();
    }

	void BuyGiftBagHandler(GameObject go)
    {
        DoBuyGfitBag();
    }

    public virtual void DoBuyGfitBag()
    {
        if (_giftModel == null)
        {
            // Repeats the start-up lookup when it found nothing.
            _giftModel = Facade.getInstance().GetModule<RechargeBagController>().getModelById(giftBagId);
        }
    }

    public virtual void DoBuyGfitBagSuccess()
    {
        BuyManager.SavePrize(_giftModel.goods, PrizeSource.GiftBag);
        Facade.getInstance().GetModule<ShopController>().ChangeBuyTimes(_giftModel);
		HideWindow();
    }

    public virtual void DoBuyGfitBagFail()
    {
    }
}
