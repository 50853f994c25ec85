/*
 * Coordinates the friends sub-pop-ups (requests, add friend, send gift) and the actions on a
 * single friend. Every open first calls deActiveLast, which hides the transparent blocker and
 * closes whatever is queued; activeNow then opens the new sub-pop-up, shows the blocker and queues
 * it. Tapping a friend stores it as targetFriend and shows an alert whose buttons route through
 * callbacks to the gift pop-up or a remove confirmation. Removal goes through the upload proxy,
 * and a true "f" reply deletes the friend and rebuilds the friend scroll.
 */
using UnityEngine;
using LitJson;
using System.Collections;
using System.Collections.Generic;

public class PopViewOfFriends :MonoBehaviour,PopViewOfFriendsRemote
{
	//透明按钮,点它关闭所有的按钮 不然可以点击打开后面界面的按钮
	public GameObject TransparentBtn;

	private delegate void TransparentBtnEvent(params object[] p);

	private TransparentBtnEvent myTransBtnEvent;

	/// <summary>
	/// Implemented by the three sub-pop-ups, so the queue can open and close them without knowing
	/// their type.
	/// </summary>
	public interface PopViewOfFriends_StubRemote
	{
		void Close();
		void Open();
	}

	public PopFriendsMessage FriendsMessage;

	public GameObject CloseFriMessageBtn;

	public PopMakeFriends MakeFriends;

	public GameObject CloseMakeFriBtn;

	public PopSendGift SendGift;

	public GameObject CloseSendGiftBtn;

	void Start()
	{
		EventTriggerListener.Get(CloseFriMessageBtn).onClick = CloseFriendMessage;
		EventTriggerListener.Get(CloseMakeFriBtn).onClick = CloseMakeFriends;
		EventTriggerListener.Get(CloseSendGiftBtn).onClick = CloseSendGift;
	}

	public void OpenFriendMessage()
	{
		deActiveLast();
		activeNow(FriendsMessage);
	}


	public void OpenMakeFriends()
	{
		deActiveLast();
		activeNow(MakeFriends);
	}

	private DKSocialPlayer targetFriend;
	/// <summary>
	/// Remembers the friend for the later remove and gift actions; GetTargetFriend hands it to
	/// PopSendGift.
	/// </summary>
	public void OpenFriendsAction(DKSocialPlayer afriend)
	{
		targetFriend = afriend;
		deActiveLast();
		//因为点击好友为弹出删除好友和赠送礼物界面
		
		//没有送过
		//有送过
		
		//具有删除好友功能的弹出框，并且在本次回调中实现删除功能
		MessageBoxInfo info = new MessageBoxInfo();
		// The gift option appears only while the friend can still get a gift today, which shifts
		// button indices: index 0 is gift in callbackSet3 but remove in callbackSet2.
		if(afriend.CanISendGift2FriToday())
		{
			info.btns = "赠送礼物|删除好友|返回";
			info.content = "选择一个操作吧";
			info.title = "选择操作";
			info.args = null;
			info.callback = callbackSet3;
		}
		else
		{
			info.btns = "删除好友|返回";
			info.content = "选择一个操作吧";
			info.title = "选择操作";
			info.args = null;
			info.callback = callbackSet2;
		}
		UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop,info);
		//赠送礼物
		//删除好友

	}

	void callbackSet2(int btnIndex,params object[] s)
	{
		// Only index 0, remove, acts; index 1, back, does nothing.
		if (btnIndex == 0) 
		{
			OpenRemoveFriends();
		} 

	}

	void callbackSet3(int btnIndex,params object[] s)
	{
		switch (btnIndex) 
		{
		case 0:
			OpenSendGift();
			break;
		case 1:
			OpenRemoveFriends();
			break;
		case 2:
			break;
		}
				

	}

	public void OpenRemoveFriends()
	{
		deActiveLast();

		// The confirm alert names targetFriend, and only index 0 sends the removal request.
		UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop,
      	                        new MessageBoxInfo(){btns="确认|取消",// ---> MessageBoxInfo btns
										content ="确定删除好友<color='red'>"+targetFriend.NickName+"</color>",// ---> MessageBoxInfo text
										title = "删除好友",//---> MessageBoxInfo title!;
										callback = (type,s1)=>{//---> MessageBoxInfo callback!;
											switch(type)
											{
															case 0:
															UploadProxy.GetInstance().DoRemoveFriends(targetFriend.UserId,
															     removeSuccess, removeFailure);
																break;
															case 1:
																break;
															case 2:
																break;
											}
										return;
										}});
	}

	void removeSuccess(WWW www)
	{
		try{

			bool s;
			string s2 = EncryptUtil.DecrptDES (www.text , NetConstants.GetDeviceID(),out s);
			HDebug.Log(s2);

			string f = (string)JsonMapper.ToObject(s2)["f"];
			if(bool.Parse(f))
			{
				UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop,
       	                        new MessageBoxInfo(){content ="删除成功",// ---> MessageBoxInfo text
													title = "删除成功"});
				//它是开启了Array Object类的实例,所以有更新
				DKSocialPlayer.PlayerSelf.FriendsSet.RemoveFriend(targetFriend);
				
				// The friend is removed from FriendsSet before the scroll is rebuilt, because the
				// rebuild reads that set.
				ScrollFriend.resourceHolder.UpdateScroll();
			}
			else
			{
				removeFailure();
			}
		}
		catch
		{
			removeFailure();
		}
	}

	void removeFailure()
	{
		UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop,
       	                        new MessageBoxInfo(){content ="当前网络不稳定,请重试",// ---> MessageBoxInfo text
													title = "删除失败"});
	}

	public void OpenSendGift()
	{
		deActiveLast();
		activeNow(SendGift);
	}

	public void CloseFriendMessage(GameObject go)
	{
		// Each close acts only if its own pop-up is the queued one, so one close button cannot
		// shut a different pop-up.
		if(currentOpen.Peek()==FriendsMessage)
		{
			deActiveLast();
		}
	}

	public void CloseMakeFriends (GameObject go)
	{
		if(currentOpen.Peek()==MakeFriends)
		{
			deActiveLast();
		}
	}

	public void CloseSendGift (GameObject go)
	{
		if(currentOpen.Peek()==SendGift)
		{
			deActiveLast();
		}
	}

	private void activeNow(PopViewOfFriends_StubRemote go)
	{
		go.Open();
		TransparentBtn.gameObject.SetActive(true);
		currentOpen.Enqueue(go);
	}

	private void deActiveLast()
	{
		// Hides the blocker, then forces this object active, since sub-pop-ups under an inactive
		// parent would not show.
		TransparentBtn.gameObject.SetActive(false);
		//保证了groupIfno被打开
		this.gameObject.SetActive(true);
		
		if(isCanPop())
		{
			doPopAndDeactive();
		}
	}

	/// <summary>
	/// Holds at most one entry: activeNow is the only caller of Enqueue, and it always follows a
	/// deActiveLast that dequeues any existing entry.
	/// </summary>
	private Queue<PopViewOfFriends_StubRemote> currentOpen = new Queue<PopViewOfFriends_StubRemote>();

	private bool isCanPop()
	{
		return currentOpen.Count>0;
	}

	private void doPopAndDeactive()
	{
		PopViewOfFriends_StubRemote go= currentOpen.Dequeue();
		go.Close();
	}

	public DKSocialPlayer GetTargetFriend()
	{
		return targetFriend;
	}

}
