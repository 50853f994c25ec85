/*
 * Shows how many Fragment_FYY_ID fragments are still missing and grants exactly that many. The
 * stage stored under LingQuKey picks the tip text and whether the claim button shows. LingQuEvent
 * checks the stage again before granting, so a tap at any other stage does nothing. After
 * granting, it moves the stage to HasLingQu, hides the main menu's fyyBtn and closes the panel
 * through the event FyysuipianViewController listens for.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 沸羊羊碎片领取。第一次进入游戏送 5 个沸羊羊碎片（“第二天登录即可免费解锁沸羊羊”）；
/// LingQuFyySuiPian 由 LoadingController.CheckNewDay 每过一天加一（首次登录后为 1，第二天为 2），
/// 为 2 时可以领取解锁沸羊羊还差的碎片，领取后置为 3，主界面不再显示 fyyBtn
/// </summary>
public class FYYsuipianLingQu : BaseView
{
	private const string LingQuKey = "LingQuFyySuiPian";
	private const int CanLingQu = 2;
	private const int HasLingQu = 3;

	public GameObject lingQuBtn;
	public GameObject closeBtn;
	public Text countText;
	public Text tipsText;

	protected override void Start()
	{
		base.Start();
		EventTriggerListener.Get(lingQuBtn).onClick += LingQuEvent;
		EventTriggerListener.Get(closeBtn).onClick += CloseEvent;
	}

	protected override void OnEnable()
	{
		base.OnEnable();
		bool canLingQu = PlayerPrefs.GetInt(LingQuKey) == CanLingQu;
		countText.text = LackCount().ToString();
		tipsText.text = canLingQu ? "免费领取沸羊羊碎片" : "明天登录即可免费领取沸羊羊碎片";
		lingQuBtn.SetActive(canLingQu);
	}

	/// <summary>
	/// 解锁沸羊羊还差的碎片数
	/// </summary>
	int LackCount()
	{
		InLerpHash lockRole = HeroLoader.GetFragmentIconById(StaticResourceInfo.Fragment_FYY_ID).lockRole;
		if (GameSession.IsLockClothesById(lockRole.key))
		{
			return 0;
		}
		// The missing count is the number needed minus the number held, floored at zero: need 30
		// and hold 5 gives 25; hold 40 gives 0.
		return Mathf.Max(0, lockRole.value - GameSession.GetItemCount(StaticResourceInfo.Fragment_FYY_ID));
	}

	void LingQuEvent(GameObject go)
	{
		if (PlayerPrefs.GetInt(LingQuKey) != CanLingQu)
		{
			return;
		}
		BuyManager.SavePrize(StaticResourceInfo.Fragment_FYY_ID, LackCount(), PrizeSource.lingsuipian);
		PlayerPrefs.SetInt(LingQuKey, HasLingQu);
		if (MainMenuView.GetInstance() != null)
		{
			MainMenuView.GetInstance().fyyBtn.SetActive(false);
		}
		GlobalEvent.Dispatch(FyysuipianViewController.FyysuipianViewEnum.CloseFyysuipian);
	}

	void CloseEvent(GameObject go)
	{
		GlobalEvent.Dispatch(FyysuipianViewController.FyysuipianViewEnum.CloseFyysuipian);
	}
}
