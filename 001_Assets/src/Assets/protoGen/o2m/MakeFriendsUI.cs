/*
 * One incoming friend-request row. SetFriendInfo must be called before Start, which fills in the
 * photo, level, name, rank and cup from the request and wires the accept and reject buttons. Both
 * actions disable the buttons and call the upload proxy. On reply, the body is decrypted with the
 * device ID and its "f" field is read. Success updates the player's request and friend data and
 * refreshes the lists, while any failure or exception shows an alert and re-enables the buttons.
 */
using System;
using UnityEngine;
using LitJson;
using UnityEngine.UI;

public class MakeFriendsUI : MonoBehaviour,MakeFriendsUIRemote
{
	public GameObject PhotoRoot;
	public Text PlayerLevel;
	public Text NickName;
	public Text PlayerRank;
	public Transform RankCupRoot;

	public GameObject ConfirmBtn;
	public GameObject CancelBtn;

	private ApplyFriendsMsg msg;

	void Start()
	{
		// If no request was set before Start, the row stays blank and its buttons get no click
		// handlers.
		if(msg!=null)
		{
			msg.show();
			setPhotoAndLevel();

			setName();

			setRankAndCup();

			// = replaces any existing click handler rather than adding a second one.
			EventTriggerListener.Get(ConfirmBtn).onClick = confirmApply;
			EventTriggerListener.Get(CancelBtn).onClick= cancelApply;
		}
	}

	void confirmApply(GameObject go)
	{
		// The buttons stay locked until a reply handler or failed re-enables them, so one request
		// cannot be sent twice.
		disableBtns();
		UploadProxyRemote remote = UploadProxy.GetInstance();
		remote.DoConfirmFriends(msg,confirmSuccess,failed);
	}

	void disableBtns()
	{
		ConfirmBtn.GetComponent<Button>().interactable = false;
		CancelBtn.GetComponent<Button>().interactable = false;
	}

	void enableBtns()
	{
		ConfirmBtn.GetComponent<Button>().interactable = true;
		CancelBtn.GetComponent<Button>().interactable = true;
	}

	void cancelApply(GameObject go)
	{

		disableBtns();
		UploadProxyRemote remote = UploadProxy.GetInstance();
		remote.DoRejectFriends(msg.tableid,cancelSuccess,failed);
	}

	void confirmSuccess(WWW www)
	{

		try{
			string s = EncryptUtil.DecrptDES (www.text , NetConstants.GetDeviceID());
			HDebug.Log(s);
			// A missing "f" key, or a value that bool.Parse rejects, throws and lands in the
			// catch, so it counts as failure.
			string f = (string)JsonMapper.ToObject(s)["f"];
			if(bool.Parse(f))
			{
				//成功的加到好友里面去,从删除好友,然后重新刷新ScrollView
				DKSocialPlayer.PlayerSelf.MoveApplyFriendToFriendSet(msg);
				// The request is moved first because both refreshes rebuild from PlayerSelf's
				// sets: the scroll reads FriendsSet and the pop-up reads ApplyFriendsMsgSet.
				ScrollFriend.resourceHolder.UpdateScroll();
				PopFriendsMessage.instance.UpdateUI();
				enableBtns();
			}
			else
			{
				//失败
				failed();
			}
		}
		catch
		{
			failed();
		}
	}

	void cancelSuccess(WWW www)
	{
		try{
			string s = EncryptUtil.DecrptDES (www.text , NetConstants.GetDeviceID());
			string f =(string)JsonMapper.ToObject(s)["f"];

			if(bool.Parse(f))
			{
				//成功的msg设置成删除
				this.gameObject.SetActive(false);
				// The row hides itself before the request is dropped and the request list is
				// rebuilt.
				DKSocialPlayer.PlayerSelf.RejectApply(msg);
				PopFriendsMessage.instance.UpdateUI();
				enableBtns();
			}
			else
			{
				//失败的话
				failed();
			}
		}
		catch
		{
			failed();
		}
	}

	void failed()
	{
		MessageBoxInfo info = new MessageBoxInfo();
		info.title = "操作失败";
		info.content = "请确认网络条件稳定";
		UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop,info);
		enableBtns();
	}

	void setPhotoAndLevel()
	{
		MainMenuView mvi = MainMenuView.GetInstance();
		// msg.player.HeadImage must be a name in HeadImageEnum; otherwise Enum.Parse throws, and
		// nothing in this method catches it.
		GameObject prefabSelf = mvi.GetPhotoPrefab(( PhotoInfoUI.HeadImageEnum)Enum.Parse(typeof( PhotoInfoUI.HeadImageEnum),msg.player.HeadImage));
		Transform PT = prefabSelf.transform;
		PT.SetParent(PhotoRoot.transform);
		PT.SetAsFirstSibling();
		PT.localPosition = Vector3.zero;
		PT.localScale = Vector3.one;
		// A zero sizeDelta makes the rect exactly the area its anchors span inside PhotoRoot.
		PT.rectTransform().sizeDelta = Vector2.zero;
		prefabSelf.SetActive(true);

		//level的设置
		PlayerLevel.text = msg.player.Level+"";
	}

	void setName()
	{
		NickName.text = msg.player.NickName;
	}

	void setRankAndCup()
	{
		GameObject cup = RankView.GetInstance().CreateCup();
		Transform CUP = cup.transform;
		CUP.SetParent(RankCupRoot);
		CUP.SetAsFirstSibling();
		CUP.localPosition = Vector3.zero;
		CUP.localScale = Vector3.one;
		CUP.rectTransform().sizeDelta = Vector2.zero;

		CupUIRemote remote = cup.GetComponent<CupUI>();
		remote.SetBestView(Vector3.one*0.5f);
		remote.SetCupMainUI(msg.rankGroup+string.Empty);
		cup.SetActive(true);
		PlayerRank.text = msg.player.CurrentRank+"";
	}

	public void SetFriendInfo(ApplyFriendsMsg player)
	{
		msg = player;
	}

}
