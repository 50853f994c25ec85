/*
 * Friends screen view. A static Instance points at the live view so that pop-ups and the friend
 * list can reach it. A button opens the friend-request pop-up through popViewOfFriends, and OnShow
 * refreshes the red dot and the empty-list notice from DKSocialPlayer.PlayerSelf. CloseAndShowNext
 * records which global event and arguments to dispatch, then closes. DiyYourShownext later
 * dispatches that event once and resets the target to ShowMainMenu.
 */
using UnityEngine;
using System;
using ProtoBuf;

public class FriendsView :BaseView,FriendsViewRemote {

	private static FriendsView resourceHolder;

	public GameObject FriendMessageBtn;

	public GameObject FriendMessagePoint;//红点

	public GameObject NoticeText ;//没有好友，请你添加一些吧

	public PopViewOfFriends popViewOfFriends;

	public static FriendsView Instance {
			get {
					return resourceHolder;
			}
	}

	protected override void Awake ()
	{
		// Assigned before base.Awake runs, so Instance is already set while it runs.
		resourceHolder = this;
		base.Awake();
	}

	protected override void OnEnable ()
	{
		base.OnEnable();

	}

	protected override void Start ()
	{
		base.Start();
		// += adds this handler alongside any existing ones on the listener instead of replacing
		// them.
		EventTriggerListener.Get(FriendMessageBtn).onClick+=doFriendMessage;

		shownext = ShowNextView;
		}

	private void OnDestory(){
		resourceHolder = null;
		}

	private void doFriendMessage(GameObject go)
	{
		//红点
		FriendMessagePoint.SetActive(false);
		popViewOfFriends.OpenFriendMessage();
	}

	public override void OnShow ()
	{
		base.OnShow();
		UpdateFriendMessagePointUI();
		UpdateNoticeTextUI();
		}

	private object[] objP;

	private Enum next2Show = GlobalEventName.ShowMainMenu;

	private void ShowNextView()
	{
		}

	public override void DiyYourShownext()
	{
		if(objP==null)
		{
			GlobalEvent.Dispatch(next2Show);
		}
			else
		{
			GlobalEvent.Dispatch(next2Show,objP);
			// Cleared after use, so a later close without CloseAndShowNext dispatches with no
			// arguments.
			objP = null;
		}
		// Reset so each CloseAndShowNext target is used once; any other close falls back to the
		// main menu.
		next2Show = GlobalEventName.ShowMainMenu;
	}
	
	public void CloseAndShowNext(Enum name,params object[] p)
	{
		next2Show = name;
		// Because the parameter uses params, a call with no extra arguments gives an empty array
		// rather than null, so DiyYourShownext still takes the argument-passing branch.
		objP = p;
		OnClose();
	}

	/// <summary>
	/// 这个方法会根据我们的最新的消息来设置红点的的显示和隐藏
	/// </summary>
	public void UpdateFriendMessagePointUI()
	{
		// The red dot shows only when at least one pending request exists; a null set counts as
		// none.
		if( DKSocialPlayer.PlayerSelf.ApplyFriendsMsgSet!=null
		   &&DKSocialPlayer.PlayerSelf.ApplyFriendsMsgSet.Count>0)
		{
			FriendMessagePoint.SetActive(true);
		}
			else
		{
			FriendMessagePoint.SetActive(false);
		}
	}

	/// <summary>
	/// 这个方法会根据我们的朋友的数量来试图隐藏或者显示上面那个好友列表为空的文本
	/// </summary>
	public void UpdateNoticeTextUI()
	{
		FriendPlayerSet FP = DKSocialPlayer.PlayerSelf.FriendsSet;
		if(FP.IsValid())
		{
			NoticeText.SetActive(false);
		}
			else
		{
			NoticeText.SetActive(true);
		}
	} 
	
	/// <summary>
	/// 这个方法总是会直接关闭那个没有朋友的文本
	/// </summary>
	public void CloseNoticeTextUI()
	{
		NoticeText.SetActive(false);
	} 
		
	}
