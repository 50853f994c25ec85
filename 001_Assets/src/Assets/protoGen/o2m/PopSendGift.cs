/*
 * Gift-sending pop-up for the friend chosen in PopViewOfFriends. Each time it is enabled, it loads
 * five gift counts from EncryptedPlayerPrefs and shows them. Tapping a gift with a non-zero count
 * previews that count minus one, records the gift's key in giftId and moves the Selected marker
 * onto the button. Confirm sends giftId to the target friend's user ID with all buttons locked.
 * Success closes the pop-up through the parent, marks the friend as gifted today, stores the count
 * minus one, clears giftId and shows a notice; failure shows an alert and unlocks the buttons.
 */
using UnityEngine;
using LitJson;
using UnityEngine.UI;

public class PopSendGift :MonoBehaviour,PopSendGiftRemote,PopViewOfFriends.PopViewOfFriends_StubRemote
{
	//五种礼物,上面带着数目
	public GameObject GiftBtn1;
	public Text GiftCount1;
	public GameObject GiftBtn2;
	public Text GiftCount2;
	public GameObject GiftBtn3;
	public Text GiftCount3;
	public GameObject GiftBtn4;
	public Text GiftCount4;
	public GameObject GiftBtn5;
	public Text GiftCount5;

	/// <summary>
	/// Empty means no gift is picked, and confirmSend then does nothing. The same string is the
	/// prefs key whose count drops on success.
	/// </summary>
	string giftId = string.Empty;

	public GameObject ConfirmBtn;

	//红色的那种 √
	public Transform Selected;

	/// <summary>
	/// Assigned in Start from FriendsView.Instance, so it is null until Start has run.
	/// </summary>
	private PopViewOfFriendsRemote remote;

	/// <summary>
	/// Cached at OnEnable. A successful send lowers only the stored value, and these are reloaded
	/// the next time the pop-up is enabled.
	/// </summary>
	private int g1;
	private int g2;
	private int g3;
	private int g4;
	private int g5;

	void OnEnable()
	{
		g1 = EncryptedPlayerPrefs.GetInt("3000003",0);
		g2 = EncryptedPlayerPrefs.GetInt("3000004",0);
		g3 = EncryptedPlayerPrefs.GetInt("3000005",0);
		g4 = EncryptedPlayerPrefs.GetInt("3000006",0);
		g5 = EncryptedPlayerPrefs.GetInt("3000007",0);

		setcount();
	}

	void setcount()
	{
		GiftCount1.text = g1+string.Empty;
		GiftCount2.text = g2+string.Empty;
		GiftCount3.text = g3+string.Empty;
		GiftCount4.text = g4+string.Empty;
		GiftCount5.text = g5+string.Empty;
	}
	
	void Start()
	{
		EventTriggerListener.Get(GiftBtn1).onClick = gift1;
		EventTriggerListener.Get(GiftBtn2).onClick = gift2;
		EventTriggerListener.Get(GiftBtn3).onClick = gift3;
		EventTriggerListener.Get(GiftBtn4).onClick = gift4;
		EventTriggerListener.Get(GiftBtn5).onClick = gift5;
		EventTriggerListener.Get(ConfirmBtn).onClick = confirmSend;


		remote = FriendsView.Instance.popViewOfFriends;
	}

	void OnDisable()
	{
		// Only the marker is hidden; giftId keeps its value across a close and reopen.
		Selected.gameObject.SetActive(false);
	}
	void gift1(GameObject go)
	{
		// setcount first restores every label, so only the picked gift shows its count minus one.
		// For example, with counts 3 and 2, tapping gift 1 and then gift 2 shows 3 and 1. With a
		// zero count the click only resets the labels, and giftId and the marker keep the earlier
		// pick.
		setcount();
		if(g1>0)
		{
				GiftCount1.text = (g1-1)+string.Empty;
			giftId = "3000003";
			setSelected(go);
		}

	}

	void setSelected(GameObject go)
	{
		// The single Selected marker is reparented onto the tapped button, so only one gift
		// appears chosen at a time.
		Selected.SetParent(go.transform);
		Selected.localPosition = Vector3.zero;
		Selected.localScale = Vector3.one;
		Selected.SetAsFirstSibling();
		Selected.gameObject.SetActive(true);
	}

	void gift2(GameObject go)
	{
		setcount();
		if(g2>0)
		{
				GiftCount2.text = (g2-1) + string.Empty;

			giftId = "3000004";
			setSelected(go);
		}
	}

	void gift3(GameObject go)
	{
		setcount();
		if(g3>0)
		{
			GiftCount3.text = (g3-1) + string.Empty;

			giftId = "3000005";
			setSelected(go);
		}

	}

	void gift4(GameObject go)
	{
		setcount();
		if(g4>0)
		{
			GiftCount4.text = (g4-1) + string.Empty;

			giftId = "3000006";
			setSelected(go);
		}
	}

	void gift5(GameObject go)
	{
		setcount();
		if(g5>0)
		{
			GiftCount5.text = (g5-1) + string.Empty;

			giftId = "3000007";
			setSelected(go);
		}
	}

	/// <summary>
	/// 点击发送的点击按钮之后,发送成功的话,调用设置好友信息,保存play pref 数量减少
	/// </summary>
	void confirmSend(GameObject go)
	{
		// The buttons are locked and a request is sent only when a gift is chosen; otherwise the
		// click is ignored.
		if(!string.IsNullOrEmpty(giftId))
		{
			disAbleAllBtn();
			// The target user ID comes from PopViewOfFriends.GetTargetFriend, which was set when
			// the friend was tapped.
			UploadProxy.GetInstance().DoSendGift(this.remote.GetTargetFriend().UserId,giftId,sendSuccess,sendFailure);
		}	

		
		
		
	}


	void sendSuccess(WWW www)
	{
		string i= NetConstants.GetDeviceID();
		try{

			bool result;
			string	s2 = EncryptUtil.DecrptDES (www.text , i,out result);//实力这个设备的ID
			
			
			string f = (string)JsonMapper.ToObject(s2)["f"];
			if(bool.Parse(f))
			{
				//成功,关闭这个界面且打开一个界面，上面显示送礼物成功，感谢你的关爱
				remote.CloseSendGift(null);
				//做已赠送好友
				remote.GetTargetFriend().IHadSentGift2FriToday();
				//play pref -1 count-1 
				EncryptedPlayerPrefs.SetInt(giftId,EncryptedPlayerPrefs.GetInt(giftId)-1);
				// The stored count above is re-read from prefs and lowered by one. Clearing the
				// key here means another confirm needs a new pick.
				giftId = string.Empty;
				enAbleAllBtn();


				MessageBoxInfo message = new MessageBoxInfo();
				message.btns = "确定";
				message.content = "赠送成功,再送其他好友吧";
				message.title = "赠送成功";
				message.args = null;
				message.callback = null;
				
				UIPopManager.ShowWindow( WindowID.WindowID_AlertBoxViewPop, message );

			}
			else
			{
				//失败
				sendFailure();
			}

			
		}
		catch
		{
			sendFailure();
		}	
	}
	
	void sendFailure()
	{
		
		MessageBoxInfo message = new MessageBoxInfo();
		message.btns = "确定";
		message.content = "赠送失败,网络不稳定";
		message.title = "赠送失败";
		message.args = null;
		message.callback = null;
		
		UIPopManager.ShowWindow( WindowID.WindowID_AlertBoxViewPop, message );

		// On failure giftId stays set, so the same gift can be confirmed again once the buttons
		// unlock.
		enAbleAllBtn();
	}
	
	void disAbleAllBtn()
	{

		GiftBtn1.GetComponent<Button>().interactable = false;
		GiftBtn2.GetComponent<Button>().interactable = false;
		GiftBtn3.GetComponent<Button>().interactable = false;
		GiftBtn4.GetComponent<Button>().interactable = false;
		GiftBtn5.GetComponent<Button>().interactable = false;

		// Also locks the parent's close button, reached by casting the interface field, so the
		// pop-up cannot be closed mid-request. The cast requires remote to be a PopViewOfFriends.
		ConfirmBtn.GetComponent<Button>().interactable = false;
		((PopViewOfFriends)remote).CloseSendGiftBtn.GetComponent<Button>().interactable = false;

	}
	
	void enAbleAllBtn()
	{

		GiftBtn1.GetComponent<Button>().interactable = true;

		GiftBtn2.GetComponent<Button>().interactable = true;
		GiftBtn3.GetComponent<Button>().interactable = true;
		GiftBtn4.GetComponent<Button>().interactable = true;
		GiftBtn5.GetComponent<Button>().interactable = true;

		ConfirmBtn.GetComponent<Button>().interactable = true;
		((PopViewOfFriends)remote).CloseSendGiftBtn.GetComponent<Button>().interactable = true;

	}

	public void Close ()
	{
		this.gameObject.SetActive(false);
	}

	public void Open ()
	{
		this.gameObject.SetActive(true);
	}
}
