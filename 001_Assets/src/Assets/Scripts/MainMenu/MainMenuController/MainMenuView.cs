/*
 * Drives the main menu window. On awake it registers a static instance and wires the activity
 * button. On start it initializes the account manager on the first entry, builds the avatar, gives
 * PlayerSession three view-opening callbacks and attaches click handlers. Each enable refreshes
 * music, the level text, red points and the friend indicator. Most click handlers optionally pop a
 * rule-driven bag view, may check the parsed-network flag, open a window through UIPopManager or
 * GlobalEvent, and report a label to AccountManager. Avatar and rank-role prefab paths are built
 * lazily from Inspector strings and instantiated through a pool rooted at PhotoRoot.
 */
using LitJson;
using System.Collections.Generic;
using DKPro;

using System.Collections;
using UnityEngine;

public class MainMenuView : UIBaseWindow,MainMenuViewRemote
{
	/// <summary>
	/// Assigned in InitWindowOnAwake, so GetInstance returns null until this window has awoken; if
	/// several instances awake, the last one assigned is returned.
	/// </summary>
	static MainMenuView instance;
	[Space(30)]
	public MyButton headImageButton;
	public GameObject newPlayerButton;
    public GameObject myyButton;
    public GameObject settingButton;
	public GameObject rankButton;
    public GameObject activityButton;
    public GameObject taskButton;
	public MyButton labButton;
    public GameObject UpgradeBtn;
    public GameObject fyyBtn;

	public MyButton roleButton;
	public MyButton shopButton;
	public GameObject friendButton;
    public GameObject friendRedPoint;
	public MyButton signInButton;
	public GameObject startGameButton;
	public MyButton bagButton;
	public Transform heroModeParent;
	public Transform petModeParent;
	public UnityEngine.UI.Text nowLevelText;


	
	public GameObject PhotoRoot;
    /// <summary>
    /// Folder prefix placed before every Photo_ and Role_ name below to form pool paths; it is read
    /// only when a lookup table is first built, so later edits do not change built tables.
    /// </summary>
    [Space(10)]
    public string PhotoPath;

	/// <summary>
	/// Head-image prefab names, each paired with one HeadImageEnum value in init.
	/// </summary>
	public string Photo_CZ;
    public string Photo_FYY;
    public string Photo_HTL;
    public string Photo_HUITL;
    public string Photo_LYY;
    public string Photo_MYY;
    public string Photo_NYY;
    public string Photo_XHH;
    public string Photo_XXX;
    public string Photo_XYY;

    /// <summary>
    /// Rank-role prefab names keyed by RankRoleImageEnum in initroleprefabPath; they use the same
    /// PhotoPath prefix as the head images.
    /// </summary>
    [Space(2)]
    public string Role_CZ;
    public string Role_FYY;
    public string Role_FYY2;
    public string Role_FYY3;
    public string Role_LYY;
    public string Role_LYY2;
    public string Role_LYY3;
    public string Role_MYY;
    public string Role_MYY2;
    public string Role_MYY3;
    public string Role_NYY;
    public string Role_XHH;
    public string Role_XHH2;
    public string Role_XXX;
    public string Role_XXX2;
    public string Role_XYY;
    public string Role_XYY2;
    public string Role_XYY3;

    public GameObject fastGiftCodeBtn;
    public GameObject userTeleInfoBtn;


    public GameObject ios_SettingButton;

    public GameObject egameMore;
    public GameObject egameAbout;

    public GameObject quanGuoZuiQiangBtn;
    public GameObject luckDrawButton;
    public GameObject pkButton;




	/// <summary>
	/// Fetched from TaskController on the first UpdateMode call and reused afterwards.
	/// </summary>
	TaskModel taskBaseModel;
	
	/// <summary>
	/// Pool that instantiates avatar and rank-role prefabs for PhotoRoot. Only ChangePhoto creates
	/// it, so ChangePhoto must run before GetPhotoPrefab or GetRankRolePrefab, which use it
	/// directly.
	/// </summary>
	PrefabPoolableRemote pRemote;
	
	/// <summary>
	/// Enum-to-full-path tables, null until init or initroleprefabPath first runs.
	/// </summary>
	private Dictionary<PhotoInfoUI.HeadImageEnum, string> prefabPath;
    Dictionary<PhotoInfoUI.RankRoleImageEnum, string> roleprefabPath;


	public GameObject tryPlayImageGameObject;

	public OpenOrCloseButtons _openOrCloseButtons;

    public static MainMenuView GetInstance()
    {
        return instance;
    }
	

	/// <summary>
	/// Sets the static instance before the base call, forces the new-player button on and the iOS
	/// settings button off, and attaches the activity click handler. When a show-UI rule exists,
	/// the gift buttons are handed to the rule set and its bag display rule is applied.
	/// </summary>
	public override void InitWindowOnAwake()
	{
		instance = this;
		base.InitWindowOnAwake();
		newPlayerButton.SetActive(true);
        ios_SettingButton.SetActive(false);

        activityButton.gameObject.SetActive(true);
        EventTriggerListener.Get(activityButton.gameObject).onClick += OpenActivityEvent;


        if (RulesAndroidSet.HasShowUIRule())
        {
            RulesAndroidSet.RuleSet.InitShowBagUI(myyButton, newPlayerButton);
            RulesAndroidSet.RuleSet.ShowBagUIAtMostTwo();
        }
	}

	/// <summary>
	/// These three are passed to PlayerSession in InitWindowOnStart; each only dispatches a single
	/// global event when the session calls it.
	/// </summary>
	void showResumeTime()
	{
		GlobalEvent.Dispatch(ResumeTimeViewController.ResumeTimeViewEnum.ResumeTimeViewEnumShow);
	}

	void showItemPowerup()
	{
		GlobalEvent.Dispatch(ItemPowerUpViewController.ItemPowerUpViewEnum.ItemPowerUpViewShow);
	}

	void showGameMenu()
	{
		GlobalEvent.Dispatch(GlobalEventName.ShowGameMainView);
	}

	public override void InitWindowOnStart()
	{
		base.InitWindowOnStart();

        // KEY_ENTER_MAIN is 0 until the end of the first pass through this method stores 1, so the
        // account manager is initialized only on the first entry to the main menu.
        if(EncryptedPlayerPrefs.GetInt("KEY_ENTER_MAIN") == 0)
        {
            AccountManagerRemote accountMgr = AccountManager.getInstance();
            accountMgr.InitAccountManager();
        }

        ChangePhoto();

        IsShowBag();


        // Subscribes only while the delegate is empty, so repeated starts do not add ReloadMainUI
        // twice; if another handler is already attached, ReloadMainUI is not added.
        if (lanrivio.PlayerSession.GetInstance().reloadUI == null)
		{
			lanrivio.PlayerSession.GetInstance().reloadUI += ViewBaseData.getInstance().ReloadMainUI;
		}

		lanrivio.PlayerSession.GetInstance().SetDoCountDownUI(showResumeTime);
		lanrivio.PlayerSession.GetInstance().SetUseItemGroupUI(showItemPowerup);
		lanrivio.PlayerSession.GetInstance().SetPlayGameUI(showGameMenu);

        
		// Handlers are added with +=, so each run of this method adds another subscription to the
		// same buttons.
		EventTriggerListener.Get(startGameButton.gameObject).onClick += StartGameEvent;

        EventTriggerListener.Get(signInButton.gameObject).onClick += OpenSignInEvent;
        EventTriggerListener.Get(taskButton).onClick += OpenTaskEvent;
		EventTriggerListener.Get(headImageButton.gameObject).onClick += OpenHeadImageEvent;
		EventTriggerListener.Get(newPlayerButton.gameObject).onClick += OpenNewPlayerEvent;
		EventTriggerListener.Get(quanGuoZuiQiangBtn.gameObject).onClick += OpenQuanGuoZuiQiangEvent;
		EventTriggerListener.Get(luckDrawButton).onClick += OpenLuckDrawEvent;
		EventTriggerListener.Get(pkButton).onClick += OpenPKEvent;
		

        EventTriggerListener.Get(myyButton.gameObject).onClick += OpenMyyEvent;
        EventTriggerListener.Get(settingButton.gameObject).onClick += OpenSettingEvent;
		EventTriggerListener.Get(rankButton.gameObject).onClick += OpenRankEvent;
		EventTriggerListener.Get(labButton.gameObject).onClick += OpenLabEvent;
		EventTriggerListener.Get(UpgradeBtn.gameObject).onClick += OpenUpgradeEvent;
        // PlayerPrefs.GetInt returns 0 for a missing key, so the button shows by default and gets
        // its handler; a stored value of 3 or more hides it and leaves it unwired.
        if (UnityEngine.PlayerPrefs.GetInt("LingQuFyySuiPian") <= 2)
        {
            fyyBtn.gameObject.SetActive(true);
            EventTriggerListener.Get(fyyBtn.gameObject).onClick += OpenFYYEvent;
        }
        else
        {
            fyyBtn.gameObject.SetActive(false);
        }
		EventTriggerListener.Get(roleButton.gameObject).onClick += OpenRoleEvent;
		EventTriggerListener.Get(shopButton.gameObject).onClick += OpenShopEvent;
        EventTriggerListener.Get(friendButton.gameObject).onClick += OpenFriendEvent;
		EventTriggerListener.Get(bagButton.gameObject).onClick += OpenBagEvent;
        EventTriggerListener.Get(fastGiftCodeBtn).onClick += OpenGiftCode;
        EventTriggerListener.Get(userTeleInfoBtn).onClick += OpenGameSetting;

        // On the first entry the key is 0, so the else branch stores 1 and no bag pops. On later
        // entries the key is 1, so the rule-2 bag view pops if that rule exists; otherwise the key
        // is simply rewritten as 1.
        if (EncryptedPlayerPrefs.GetInt("KEY_ENTER_MAIN") > 0 && RulesAndroidSet.HasPopUIRule(2))
        {
            RulesAndroidSet.RuleSet.PopABagView(2);
        }
        else
        {
            EncryptedPlayerPrefs.SetInt("KEY_ENTER_MAIN", 1);
        }

	}



    /// <summary>
    /// Runs on every enable, so music, level text, sign-in and head red points, and the friend
    /// check refresh each time the menu reappears.
    /// </summary>
    public override void InitWindowOnEnable()
    {
        base.InitWindowOnEnable();
		lanrivio.AudioController.Instance.PlayMusic(13000002);
		UpdateMode();
		ShowSignInRedPoint();
        ShowHeadImageRedPoint();
        StartCoroutine(detectFriendMsg());
    }

    /// <summary>
    /// Waits one frame, then polls once a second for at most 15 seconds until network data is
    /// parsed. For example, if data is ready after 3 s, the loop waits three times. The friend
    /// checks run after the loop whether or not parsing finished. This coroutine only turns the
    /// friend red point on; OpenFriendEvent turns it off.
    /// </summary>
    IEnumerator detectFriendMsg()
    {
        yield return null;
        int n = 0;
        int maxWait = 15;
        while (!NetWorkProxy.instance.paraseData && n < maxWait)
        {
            yield return new WaitForSeconds(1);
            n++;
        }

        if (DKSocialPlayer.PlayerSelf.ApplyFriendsMsgSet != null && DKSocialPlayer.PlayerSelf.ApplyFriendsMsgSet.Count > 0)
        {//好友请求
            friendRedPoint.SetActive(true);
        }


        // A friend who sent a gift that has not been received also lights the red point; the loop
        // stops at the first such friend.
        if (DKSocialPlayer.PlayerSelf.FriendsSet.IsValid())
        {
            for (int i = 0; i < DKSocialPlayer.PlayerSelf.FriendsSet.MyFriends.Count; i++)
            {
                DKSocialPlayer aFriend = DKSocialPlayer.PlayerSelf.FriendsSet.MyFriends[i];
                if (aFriend.HadFriSentGift2Me())
                {
                    //好友送了礼物，而且还没领取
                    if (!aFriend.HadIReceiveGiftFromFri())
                    {
                        friendRedPoint.SetActive(true);
                        break;
                    }
                }
                else
                {
                    //不需要显示红点
                }
            }
        }

    }



	/// <summary>
	/// Takes and ignores any arguments. It refreshes the right-side indicator, the growth level
	/// label and the try-play badge.
	/// </summary>
	void UpdateMode(params object[] arges)
	{
		// Reading element 0 requires TaskController to hold at least one in-progress daily task
		// when the menu is enabled.
		DKTaskBase grothModel = Facade.getInstance().GetModule<TaskController>().inProgressDailyTask[0];
		int finishTaskCount = Facade.getInstance().GetModule<TaskController>().getFinishGrothTaskCount();

		CheckRightButton();

		if (taskBaseModel == null)
		{
			taskBaseModel = Facade.getInstance().GetModule<TaskController>().GetModel<TaskModel>();
		}
		// Shows, for example, Lv.5 when NowGrothLevel is 5.
		nowLevelText.text = "Lv." + taskBaseModel.NowGrothLevel;
		TryPlayNotice();
	}

	public void StopAudioAndAni()
	{
	}

	void OnDisable()
	{
		StopAudioAndAni();
	}


	void OnDestory()
	{
		if (pRemote != null)
		{
			pRemote.FreePooling();
		}
	}

	public void ShowStartButton()
	{
		startGameButton.gameObject.SetActive(true);
	}

	/// <summary>
	/// Hides the main menu first, so both branches leave it hidden. While the new-game guide is
	/// unfinished, the guide scene and view start instead, and the normal start with item data init
	/// and ClickStartGame is skipped.
	/// </summary>
	void StartGameEvent(GameObject go)
	{
		UIPopManager.HidWindowById(WindowID.WindowID_MainMenuView);
        // Each handler reports a fixed label string to AccountManager.AccountBtn.
        AccountManager.getInstance().AccountBtn("开始游戏");
		if (!NewGuideView.IsNewGameGuideFinish())
		{
			lanrivio.MapController.GetInstance().SceneGuideTrue();
			GlobalEvent.Dispatch(NewGuideViewController.NewGuideViewEnum.NewGuideView_Show);
			return;
		}
		GameSession.InitUseItemData();
		lanrivio.PlayerSession.GetInstance().ClickStartGame();
	}

	void OpenHeadImageEvent(GameObject go)
	{
		StopAudioAndAni();
        AccountManager.getInstance().AccountBtn("玩家信息");
		ShowHeadImageBack();
	}

	void ShowHeadImageBack()
	{
		GlobalEvent.Dispatch(GlobalEventName.ShowUserView);
	}
    /// <summary>
    /// The rule-9 bag view pops before the network check, so it appears even offline. The sign-in
    /// view opens only once network data has been parsed; otherwise an alert with no buttons or
    /// callback is shown and no click is reported.
    /// </summary>
    void OpenSignInEvent(GameObject go)
    {
        if (RulesAndroidSet.HasPopUIRule(9))
        {
            RulesAndroidSet.RuleSet.PopABagView(9);
        }

        if (NetWorkProxy.instance.paraseData)
        {
            StopAudioAndAni();
            AccountManager.getInstance().AccountBtn("签到");
            ShowSignCallBack();
        }
        else
        {//没有网络连接
            MessageBoxInfo info;
            info = new MessageBoxInfo();
            info.args = null;
            info.btns = null;
            info.callback = null;
            info.title = "很抱歉";
            info.content = "由于当前网络不稳定\r\n请关闭游戏后再重新联网登录";
            UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, info);
        }
    }
	void ShowSignCallBack()
	{
		GlobalEvent.Dispatch(GlobalEventName.ShowSignInView);
	}

    /// <summary>
    /// Opens the game-setting view on its iOS gift-code section through the event argument.
    /// </summary>
    void OpenGiftCode(GameObject go)
    {
        StopAudioAndAni();
        GlobalEvent.Dispatch(GlobalEventName.ShowGameSetting, GameSettingView.SHOW_IOS_GIFT_CODE);
    }
	/// <summary>
	/// Clears the bag red point through ShowSPRedPoint, which also refreshes the right-side
	/// indicator, before opening the backpack popup.
	/// </summary>
	void OpenBagEvent(GameObject go)
	{
		StopAudioAndAni();
		ShowSPRedPoint(false);
        UIPopManager.ShowWindow(WindowID.WindowID_BeiBaoViewPop);
        AccountManager.getInstance().AccountBtn("背包");
	}

	void ShowBagCallBack()
	{
		GlobalEvent.Dispatch(GlobalEventName.ShowBag);
	}

	/// <summary>
	/// Uses the same pattern as sign-in with rule 10, but the report runs after either branch, so
	/// offline clicks are reported too.
	/// </summary>
	void OpenActivityEvent(GameObject go)
	{
        if(RulesAndroidSet.HasPopUIRule(10))
        {
            RulesAndroidSet.RuleSet.PopABagView(10);
        }

        if (NetWorkProxy.instance.ParaseData)
        {
            StopAudioAndAni();
            ShowActivityCallBack();
        }
        else
        {//没有网络连接
            MessageBoxInfo info;
            info = new MessageBoxInfo();
            info.args = null;
            info.btns = null;
            info.callback = null;
            info.title = "很抱歉";
            info.content = "赶快联网体验新内容吧";
            UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, info);

        }
        AccountManager.getInstance().AccountBtn("活动");
	}

	void ShowActivityCallBack()
	{
		GlobalEvent.Dispatch(GlobalEventName.ShowActivityView);
	}
	void OpenNewPlayerEvent(GameObject go)
	{
		AccountManager.getInstance().AccountBtn("新手礼包");
    }

	void ShowXinShouBagCallBack()
	{
		GlobalEvent.Dispatch(GlobalEventName.ShowXinShouBag);
	}

    void OpenMyyEvent(GameObject go)
    {
        AccountManager.getInstance().AccountBtn("美羊羊礼包");
    }

    void ShowMyyBagCallBack()
    {
        GlobalEvent.Dispatch(GlobalEventName.ShowMYYBag);
    }

	/// <summary>
	/// Pops the rule-8 bag view first and then opens the task view through a global event; there is
	/// no network check.
	/// </summary>
	void OpenTaskEvent(GameObject go)
	{
		if(RulesAndroidSet.HasPopUIRule(8))
        {
            RulesAndroidSet.RuleSet.PopABagView(8);
        }

        StopAudioAndAni();


        AccountManager.getInstance().AccountBtn("任务");
        ShowTaskCallBack();
	}

	void ShowTaskCallBack()
	{
		GlobalEvent.Dispatch(GlobalEventName.ShowTaskView);
	}
	/// <summary>
	/// Opens the settings popup directly rather than dispatching ShowGameSetting.
	/// </summary>
	void OpenSettingEvent(GameObject go)
	{
		StopAudioAndAni();
		UIPopManager.ShowWindow(WindowID.WindowID_SettingPop);
        AccountManager.getInstance().AccountBtn("设置");
	}
	void ShowSettingCallBack()
	{
		GlobalEvent.Dispatch(GlobalEventName.ShowGameSetting);
	}

	/// <summary>
	/// Pops the rule-7 bag view, then shows the rank window only when network data is parsed;
	/// otherwise it shows the offline alert. The click is reported either way.
	/// </summary>
	void OpenRankEvent(GameObject go)
	{
        if (RulesAndroidSet.HasPopUIRule(7))
        {
            RulesAndroidSet.RuleSet.PopABagView(7);
        }
		if (NetWorkProxy.instance.ParaseData)
		{
			StopAudioAndAni();
			UIPopManager.ShowWindow(WindowID.WindowID_RankView);
        }
        else
        {//没有网络连接
            MessageBoxInfo info;
            info = new MessageBoxInfo();
            info.args = null;
            info.btns = null;
            info.callback = null;
            info.title = "很抱歉";
            info.content = "赶快联网体验新内容吧";
            UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, info);

        }
        AccountManager.getInstance().AccountBtn("比赛");
    }
	/// <summary>
	/// Opens the luck-draw box popup first and the rule-4 bag view after it, the reverse of the
	/// order used in the sign-in and task handlers.
	/// </summary>
	void OpenLabEvent(GameObject go)
	{
        StopAudioAndAni();
        UIPopManager.ShowWindow(WindowID.WindowID_LuckDrawBoxPop);
        if (RulesAndroidSet.HasPopUIRule(4))
        {
            RulesAndroidSet.RuleSet.PopABagView(4);
        }
        AccountManager.getInstance().AccountBtn("宝箱");
	}

    /// <summary>
    /// Reachable only if the stored counter let InitWindowOnStart show and wire this button.
    /// </summary>
    void OpenFYYEvent(GameObject go)
    {
		GlobalEvent.Dispatch(FyysuipianViewController.FyysuipianViewEnum.ShowFyysuipian);
    }

	void OpenUpgradeEvent(GameObject go)
	{
        UIPopManager.ShowWindow(WindowID.WindowID_ItemUpgradePop);
	}

	/// <summary>
	/// Clears the role red point, opens hero select, then pops the rule-5 bag view after it; the
	/// shop handler follows the same order with rule 6.
	/// </summary>
	void OpenRoleEvent(GameObject go)
	{

		StopAudioAndAni();
		roleButton.ShowRedPoint(false);

        UIPopManager.ShowWindow(WindowID.WindowID_HeroSelect);

        if (RulesAndroidSet.HasPopUIRule(5))
        {
            RulesAndroidSet.RuleSet.PopABagView(5);
        }
        AccountManager.getInstance().AccountBtn("角色");
	}
	void ShowRoleCallBack()
	{
		GlobalEvent.Dispatch(GlobalEventName.ShowRoleView);
		GlobalEvent.Dispatch(GlobalEventName.ShowMoneyView);
	}
	void OpenShopEvent(GameObject go)
	{
		StopAudioAndAni();
		shopButton.ShowRedPoint(false);
        UIPopManager.ShowWindow(WindowID.WindowID_ShopView);

        if(RulesAndroidSet.HasPopUIRule(6))
        {
            RulesAndroidSet.RuleSet.PopABagView(6);
        }
        AccountManager.getInstance().AccountBtn("商店");
	}

    /// <summary>
    /// Clears the red point set by detectFriendMsg only when online, because the friends view opens
    /// only then; the click is reported in both cases.
    /// </summary>
    void OpenFriendEvent(GameObject go)
    {
        if (NetWorkProxy.instance.ParaseData)
        {
            StopAudioAndAni();
            friendRedPoint.SetActive(false);
            ShowFriendCallBack();
        }
        else
        {//没有网络连接
            MessageBoxInfo info;
            info = new MessageBoxInfo();
            info.args = null;
            info.btns = null;
            info.callback = null;
            info.title = "很抱歉";
            info.content = "赶快联网体验新内容吧";
            UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop, info);

        }
        AccountManager.getInstance().AccountBtn("好友");
    }

	void ShowFriendCallBack()
	{
		GlobalEvent.Dispatch(FriendsViewController.FriendsView.FriendsView_Show);
	}


	/// <summary>
	/// Creates the pool on first use, resolves the path for the player's current head image, clears
	/// PhotoRoot's children and instantiates the new avatar.
	/// </summary>
	public void ChangePhoto()
	{
		if (pRemote == null)
		{
			pRemote = new PrefabPoolable(PhotoRoot);
		}

		string path = GetPhotoPrefabPath(DKSocialPlayer.PlayerSelf.HeadImage2Enum());
		// Unity defers Destroy to the end of the frame, so destroying children inside this foreach
		// does not disturb the iteration over PhotoRoot.
		foreach (Transform old in PhotoRoot.transform) Destroy(old.gameObject);

		GameObject o = pRemote.CreatePrefab(path);
		// Puts the instance at the parent's origin at unit scale.
		o.transform.localPosition = Vector3.zero;
		o.transform.localScale = Vector3.one;
		// A zero sizeDelta makes the rect equal to its anchor rectangle, so with stretch anchors
		// the avatar fills its parent.
		o.GetComponent<RectTransform>().sizeDelta = Vector2.zero;
		o.SetActive(true);
	}

	/// <summary>
	/// Returns a fresh avatar instance for any head image, not only the player's own; it relies on
	/// pRemote from ChangePhoto.
	/// </summary>
	public GameObject GetPhotoPrefab(PhotoInfoUI.HeadImageEnum head)
	{
		init();
		return pRemote.CreatePrefab(prefabPath[head]);
	}
	/// <summary>
	/// Builds the head-image table once. An enum value not added here makes the indexers in
	/// GetPhotoPrefab and GetPhotoPrefabPath throw KeyNotFoundException.
	/// </summary>
	void init()
	{
		if (prefabPath == null)
		{
			prefabPath = new Dictionary<PhotoInfoUI.HeadImageEnum, string>();
			prefabPath.Add(PhotoInfoUI.HeadImageEnum.HeadImage_CZ, PhotoPath + Photo_CZ);
			prefabPath.Add(PhotoInfoUI.HeadImageEnum.HeadImage_FYY, PhotoPath + Photo_FYY);
			prefabPath.Add(PhotoInfoUI.HeadImageEnum.HeadImage_HTL, PhotoPath + Photo_HTL);
			prefabPath.Add(PhotoInfoUI.HeadImageEnum.HeadImage_HUITAL, PhotoPath + Photo_HUITL);
			prefabPath.Add(PhotoInfoUI.HeadImageEnum.HeadImage_LYY, PhotoPath + Photo_LYY);
			prefabPath.Add(PhotoInfoUI.HeadImageEnum.HeadImage_MYY, PhotoPath + Photo_MYY);
			prefabPath.Add(PhotoInfoUI.HeadImageEnum.HeadImage_NYY, PhotoPath + Photo_NYY);
			prefabPath.Add(PhotoInfoUI.HeadImageEnum.HeadImage_XHH, PhotoPath + Photo_XHH);
			prefabPath.Add(PhotoInfoUI.HeadImageEnum.HeadImage_XXX, PhotoPath + Photo_XXX);
			prefabPath.Add(PhotoInfoUI.HeadImageEnum.HeadImage_XYY, PhotoPath + Photo_XYY);
		}
	}
	public string GetPhotoPrefabPath(PhotoInfoUI.HeadImageEnum head)
	{
		init();

		return prefabPath[head];
	}


	public GameObject GetRankRolePrefab(PhotoInfoUI.RankRoleImageEnum role)
	{
		initroleprefabPath();
		return pRemote.CreatePrefab(roleprefabPath[role]);
    }

    /// <summary>
    /// Builds the 18 rank-role entries once, all prefixed with PhotoPath; a missing enum value
    /// throws in GetRankRolePrefab.
    /// </summary>
    void initroleprefabPath()
    {
		if (roleprefabPath == null)
		{
			roleprefabPath = new Dictionary<PhotoInfoUI.RankRoleImageEnum, string>();
			roleprefabPath.Add(PhotoInfoUI.RankRoleImageEnum.CZ, PhotoPath + Role_CZ);
			roleprefabPath.Add(PhotoInfoUI.RankRoleImageEnum.FYY, PhotoPath + Role_FYY);
			roleprefabPath.Add(PhotoInfoUI.RankRoleImageEnum.FYY2, PhotoPath + Role_FYY2);
			roleprefabPath.Add(PhotoInfoUI.RankRoleImageEnum.FYY3, PhotoPath + Role_FYY3);
			roleprefabPath.Add(PhotoInfoUI.RankRoleImageEnum.LYY, PhotoPath + Role_LYY);
			roleprefabPath.Add(PhotoInfoUI.RankRoleImageEnum.LYY2, PhotoPath + Role_LYY2);
			roleprefabPath.Add(PhotoInfoUI.RankRoleImageEnum.LYY3, PhotoPath + Role_LYY3);
			roleprefabPath.Add(PhotoInfoUI.RankRoleImageEnum.MYY, PhotoPath + Role_MYY);
			roleprefabPath.Add(PhotoInfoUI.RankRoleImageEnum.MYY2, PhotoPath + Role_MYY2);
			roleprefabPath.Add(PhotoInfoUI.RankRoleImageEnum.MYY3, PhotoPath + Role_MYY3);
			roleprefabPath.Add(PhotoInfoUI.RankRoleImageEnum.NYY, PhotoPath + Role_NYY);
			roleprefabPath.Add(PhotoInfoUI.RankRoleImageEnum.XHH, PhotoPath + Role_XHH);
			roleprefabPath.Add(PhotoInfoUI.RankRoleImageEnum.XHH2, PhotoPath + Role_XHH2);
			roleprefabPath.Add(PhotoInfoUI.RankRoleImageEnum.XXX, PhotoPath + Role_XXX);
			roleprefabPath.Add(PhotoInfoUI.RankRoleImageEnum.XXX2, PhotoPath + Role_XXX2);
			roleprefabPath.Add(PhotoInfoUI.RankRoleImageEnum.XYY, PhotoPath + Role_XYY);
			roleprefabPath.Add(PhotoInfoUI.RankRoleImageEnum.XYY2, PhotoPath + Role_XYY2);
			roleprefabPath.Add(PhotoInfoUI.RankRoleImageEnum.XYY3, PhotoPath + Role_XYY3);
		}

    }

	/// <summary>
	/// Type 2 lights only the role button, type 3 lights only the shop button, and any other value
	/// clears both. For example, ShowRedPoint(3) turns role off and shop on.
	/// </summary>
	public void ShowRedPoint(int type)
	{
		roleButton.ShowRedPoint(type == 2);
		shopButton.ShowRedPoint(type == 3);
	}
	/// <summary>
	/// Shows the bag red point by default; each call also refreshes the right-side indicator.
	/// </summary>
	public void ShowSPRedPoint(bool flag = true)
	{
		bagButton.ShowRedPoint(flag);
        CheckRightButton();
	}

    /// <summary>
    /// Reapplies the bag display rule at start when a show-UI rule exists and does nothing
    /// otherwise.
    /// </summary>
    public void IsShowBag()
    {
        if (RulesAndroidSet.HasShowUIRule())
        {
            RulesAndroidSet.RuleSet.ShowBagUIAtMostTwo();
        }
        else
        {

        }
    }

    void OpenIOS_SettingEvent(GameObject go)
    {
        StopAudioAndAni();
    }

    void ShowIOSSettingCallBack()
    {
        GlobalEvent.Dispatch(GlobalEventName.ShowGameSetting, "help");
    }

	/// <summary>
	/// Shows the badge when either clothes or pets have a try-play item.
	/// </summary>
	public void TryPlayNotice() {
		bool hasClothes_TryPlay = Facade.getInstance().GetModule<ClothesController>().isHaveTryPlay();
		bool hasPet_TryPlay = Facade.getInstance().GetModule<PetController>().isHaveTryPlay();
		tryPlayImageGameObject.SetActive(hasClothes_TryPlay || hasPet_TryPlay);
	}
	
	public void ShowSignInRedPoint()
	{
		// Any IsTodaySignIn value other than 1, 0 included, shows the red point.
		SignInModel m = Facade.getInstance().
							GetModuleModel<SignInController, SignInModel>();
		signInButton.ShowRedPoint(m.IsTodaySignIn != 1);//=1 是今日已签到

        CheckRightButton();
	}
    
    /// <summary>
    /// Called after red-point changes in UpdateMode, ShowSPRedPoint and ShowSignInRedPoint so that
    /// OpenOrCloseButtons re-evaluates its own red point.
    /// </summary>
    void CheckRightButton()
    {
        _openOrCloseButtons.ChangeControllerRedPoint();
    }

    /// <summary>
    /// The red point stays on until both flags are nonzero. For example, a clicked head image (1)
    /// with the nickname flag still at 0 keeps it on.
    /// </summary>
    public void ShowHeadImageRedPoint()
    {
        UserInfoModel m = Facade.getInstance().GetModuleModel<UserInfoViewController, UserInfoModel>();
        headImageButton.ShowRedPoint(
            m.IsClickHeadImage == 0 ||
            m.IsClickUpdateNickName == 0);
    }

    public void ShowLabRedPoint(bool flag)
	{
		labButton.ShowRedPoint(flag);
	}

	void egameMoreHandle(GameObject go)
	{
        AndroidSDKManagerRemote sdkMe = SDKManager.instance;
        sdkMe.MoreGame();
	}

	void egameAboutHandle(GameObject go)
	{
	}

	void ShowEgameAbout()
	{

		GlobalEvent.Dispatch(GlobalEventName.ShowGameSetting, "egameabout");
	}

	/// <summary>
	/// Opens the setting view in its usertele mode through the event argument.
	/// </summary>
	void OpenGameSetting(GameObject go)
	{
		openSettingForInputTele();
	}
	void openSettingForInputTele()
	{
		GlobalEvent.Dispatch(GlobalEventName.ShowGameSetting, "usertele");
	}

	/// <summary>
	/// This handler and the two below open their popups directly, with no network check, bag rule
	/// or click report.
	/// </summary>
	void OpenQuanGuoZuiQiangEvent(GameObject go)
	{
		UIPopManager.ShowWindow(WindowID.WindowID_QuanGuoZuiQiang);
	}

	void OpenLuckDrawEvent(GameObject go)
	{
		UIPopManager.ShowWindow(WindowID.WindowID_xingyunzhuanpan);
	}

	void OpenPKEvent(GameObject go)
	{
		UIPopManager.ShowWindow(WindowID.WindowID_PKSelectView);
	}
}
