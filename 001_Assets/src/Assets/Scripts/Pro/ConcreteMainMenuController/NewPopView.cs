/*
 * Gift-bag pop window: popId comes from the prefab or, when given, from an int first show
 * argument, and each enable looks up the matching NewPopIcon and fills the texts. For paid bags it
 * also fetches the price model from RechargeBagController. The buy button grants a free bag's
 * items directly, or starts an SDK purchase whose success callback grants the bag goods, records
 * the buy count and shows a confirmation. Closing destroys the window.
 */
using DKPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 新礼包弹窗（HeroLoader.newPopIconList 的一项）。PopRulesManager 按服务器规则打开各 NewPop_* 窗口（popId 写在预设上）；
/// 主界面的礼包按钮（BagButtonController）打开 NewPopEventSingle，参数是礼包 id。
/// 免费的（ischarge == 0）领取 saveItemArray；收费的按礼包表（RechargeBag）的价格计费购买，成功后发放礼包内容、记录购买次数
/// </summary>
public class NewPopView : UIBaseWindow
{
	public int popId;
	public Text nameText;
	public Text buyTipsText;
	public GameObject buyBtn;
	public GameObject closeBtn;

	private NewPopIcon popIcon;
	private DKRecharge bagModel;

	public override void InitWindowOnStart()
	{
		base.InitWindowOnStart();
		EventTriggerListener.Get(buyBtn).onClick += BuyEvent;
		EventTriggerListener.Get(closeBtn).onClick += ClosePop;
	}

	public override void InitWindowOnEnable()
	{
		base.InitWindowOnEnable();
		// Only an int first argument overrides the serialized popId; any other argument type keeps
		// the prefab value.
		if (ShowArgs != null && ShowArgs.Length > 0 && ShowArgs[0] is int)
		{
			popId = (int)ShowArgs[0];
		}
		// Reset first so a failed lookup leaves popIcon null and BuyEvent closes instead of
		// reusing the previous pop.
		popIcon = null;
		foreach (NewPopIcon icon in HeroLoader.newPopIconList)
		{
			if (icon.popId == popId)
			{
				popIcon = icon;
				break;
			}
		}
		if (popIcon == null)
		{
			Debug.LogError("no new pop " + popId);
			return;
		}
		AccountManager.getInstance().AccountPopBag(popIcon.name);
		nameText.text = popIcon.name;
		buyTipsText.text = popIcon.buyTips;
		bagModel = null;
		if (popIcon.ischarge == 1)
		{
			RechargeBagController bags = Facade.getInstance().GetModule<RechargeBagController>();
			bagModel = bags.isHaveById(popId) ? bags.getModelById(popId) : null;
		}
		// A paid bag without a recharge model hides the buy button, because there is no price to
		// charge.
		buyBtn.SetActive(popIcon.ischarge == 0 || bagModel != null);
	}

	void BuyEvent(GameObject go)
	{
		// The show permission is checked again at click time; if the bag may no longer show, the
		// window just closes.
		if (popIcon == null || !GameSession.IsAllowShowBag(popId))
		{
			ClosePop(null);
			return;
		}
		if (popIcon.ischarge == 0)
		{
			GameSession.ProductItemCount(popIcon.saveItemArray);
			ClosePop(null);
		}
		else if (bagModel != null)
		{
			AccountManager.getInstance().AccountBtn(popIcon.name);
			AndroidSDKManagerRemote sdk = SDKManager.instance;
			// This branch leaves the window open; BuySuccess closes it after the purchase
			// completes.
			sdk.BuyAndroidItem(popId.ToString(), bagModel.price, BuySuccess);
		}
	}

	void BuySuccess()
	{
		BuyManager.SavePrize(bagModel.goods, PrizeSource.GiftBag);
		GameSession.SaveBagBuyTimes(popId);
		UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, new MessageBoxInfo { btns = "确定", content = "购买成功！" });
		ClosePop(null);
	}

	void ClosePop(GameObject sender)
	{
		DestroyWindow();
	}
}
