/*
 * Sign-in window that builds the reward list from SignInModel. On each enable it shows the money
 * view and refreshes the list, the button label and the seven-day panel. Pressing the button
 * before signing grants today's prize, with day 7 handled here rather than by the controller. It
 * then dispatches events that set the signed flag, advance the day count and play today's entry
 * effect, and refreshes the labels. Pressing it after signing shows an alert whose callback can
 * close the window.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SignInView : BaseScrollView {

	[Space (30)]
	public Text signInDaysText;
	public GameObject signInButton;
	public Text signInButtonText;
	bool isTodaySignIn = false;
	SignInModel model;
	public Text sevenDayText;
	public GameObject firstSeven;
	public GameObject nextSeven;
	public GameObject sevenDayHasGet;

	public override void InitWindowOnAwake()
	{
		base.InitWindowOnAwake();
		List<DKPro.DKSignIn> dKSignIns = Facade.getInstance().GetModuleModel<SignInController,SignInModel>().GetList<DKPro.DKSignIn>();  
		SetViewList(0,dKSignIns);
	}

	public override void InitWindowOnStart()
	{
		base.InitWindowOnStart ();
		EventTriggerListener.Get(signInButton.gameObject).onClick += SignInButtonEvent;
	}

	public override void InitWindowOnEnable()
	{
		base.InitWindowOnEnable ();
		GlobalEvent.Dispatch(GlobalEventName.ShowMoneyView);
        UpdateList<DKPro.DKSignIn>(0);
		ChangeBaseInfo ();
		UpdateSevenDay ();
	}

	void ChangeBaseInfo()
	{
		model = Facade.getInstance ().GetModuleModel<SignInController,SignInModel>();
		// model is cached here and used by the button handler and UpdateSevenDay, so
		// ChangeBaseInfo must run before them.
		isTodaySignIn = model.IsTodaySignIn == 1;
		signInButtonText.text = isTodaySignIn? "已签到":"签到";
	}
		
	public void OnClose()
	{
		GlobalEvent.Dispatch(GlobalEventName.CloseSignInView);
		GlobalEvent.Dispatch(GlobalEventName.CloseMoneyView);
	}

	void ShowNextView()
	{
		MainMenuView.GetInstance().ShowSignInRedPoint();
	}

	void SignInButtonEvent(GameObject go)
	{
		if (isTodaySignIn) {
			UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, new MessageBoxInfo() { btns = "确定|取消",
				content = "今天已经签到了！",
				args = new object[] { "你点击了确定!", "你点击了取消!" },
				callback = back
			});
		} else {
			// The day-7 reward comes from SaveSevenDayPrize, not from the table entry the
			// controller would save.
			if (model.Today == 7) {
				SaveSevenDayPrize ();
			} else {
				DispatchEvent (SignInEventName.SaveSignInPrize);
			}
			// The flag and count are stored before ChangeBaseInfo and UpdateSevenDay read the
			// model again. Today itself is not recomputed here.
			DispatchEvent (SignInEventName.ChangeTodaySignIn, 1);
			DispatchEvent (SignInEventName.ChangeSignInDays, 1);
			DispatchEvent (SignInEventName.ChanageTodayPrefabInfo);
			ChangeBaseInfo ();
			UpdateSevenDay ();
			ShowNextView ();
		}
	}

	/// <summary>
	/// Closes the window only when the callback receives more than one data item.
	/// </summary>
	void back(int type, params object[] data)
	{
		if(data.Length>1)
		{
			OnClose ();
		}
	}

	public void UpdateSevenDay()
	{
		firstSeven.SetActive (model.IsFirstSeven == 1);
		nextSeven.SetActive (!(model.IsFirstSeven == 1));

		if (model.Today == 7) {
			sevenDayText.text = "<color='red'>今天</color>";
			sevenDayHasGet.SetActive (model.IsTodaySignIn == 1);
		} else {
			sevenDayText.text = "第七天";
		}
	}

	void SaveSevenDayPrize()
	{
		// The first week grants one of object 2000601; later weeks open the box popup with a
		// single TasksBox queued.
		if (model.IsFirstSeven == 1) {
			BuyManager.SavePrize (2000601, 1,PrizeSource.SignIn);
		} else {
			var queue = new Queue<BoxTypeEnum> ();
			queue.Enqueue (BoxTypeEnum.TasksBox);
			UIPopManager.ShowWindow(WindowID.WindowID_OpenBoxPop,queue);
		}
	}
}
