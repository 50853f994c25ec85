/*
 * Row for one friend in the friends list. It shows the friend's photo, name, level, rank cup and
 * gift state, and lets the player open the friend's details or claim a gift the friend sent.
 * SetFriendInfo must supply the DKSocialPlayer before the object is enabled, because OnEnable
 * calls UpdateUI, which reads it. Start wires the click handlers and takes the popup manager from
 * FriendsView. A claim goes through UploadProxy, and its success callback decrypts the reply, then
 * either records the prize or falls back to the failure alert.
 */
using UnityEngine;
using UnityEngine.UI;

public class FriendsInfoUI : MonoBehaviour ,FriendsInfoUIRemote {

	public GameObject PhotoBtn;
	public Image PhotoRedpoint;
	public Text FriendsNameText;
	public Text LevelText;
	public Text RankText;
	public Transform RankSymbolroot;
	[Space(15.0f)]
	public GameObject GetGiftBtn;
	public GameObject AreadyGetBtn;
	


	private DKSocialPlayer friendInfo;

	private PopViewOfFriends popManager;

	void OnEnable()
	{
		UpdateUI();
	}

	void Start()
	{
		popManager = FriendsView.Instance.popViewOfFriends;
		EnablePhotoBtn();
	}

	void showFriendsInfo(GameObject go)
	{
		popManager.OpenFriendsAction(friendInfo);
	}

	void getGift(GameObject go)
	{
		Button b = go.GetComponent<Button>();
		// The button stays disabled while the request is pending, so a second tap cannot send
		// another claim; both outcomes turn it back on.
		b.interactable = false;
		UploadProxyRemote uProxy = UploadProxy.GetInstance();
		uProxy.DoConfirmGift(friendInfo , getGiftSuccess , getGiftFailure);
	}

	void getGiftSuccess(WWW www)
	{
		if (string.IsNullOrEmpty(www.text))
		{
			getGiftFailure();
			return;
		}
		string strDeviceID = NetConstants.GetDeviceID();
		bool b;
		// The reply is DES-decrypted with the device ID as the key, and JSON field f holds the
		// string true or false.
		string s = EncryptUtil.DecrptDES(www.text, strDeviceID, out b);
		try
		{
			string f = (string)LitJson.JsonMapper.ToObject(s)["f"];
			if (bool.Parse(f))
			{
				MessageBoxInfo boxinfo =  new MessageBoxInfo();
				boxinfo.title = "好友礼物";
				boxinfo.btns = "确认";
				boxinfo.content = "恭喜你获得1个" + FriendGift.getGiftDesc(friendInfo.GiftId);
				UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop ,boxinfo);
				IVEGotGift();
			}
			else
			{
				getGiftFailure();
			}
		}catch{
			// Any error in decoding or lookup is reported to the player as a failed claim and is
			// not propagated.
			getGiftFailure();
		}
		GetGiftBtn.GetComponent<Button>().interactable = true;
	}

	void getGiftFailure()
	{
		GetGiftBtn.GetComponent<Button>().interactable = true;
		UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop,new MessageBoxInfo()
		{
			btns = "确定",
			content = "接收礼物失败,网络不稳定，请重试",
			title = "接收失败",
			args = null,
			callback = null
		});
	}

	public void EnablePhotoBtn()
	{
		EventTriggerListener.Get(PhotoBtn.gameObject).onClick = showFriendsInfo;
		EventTriggerListener.Get(GetGiftBtn).onClick = getGift;
	}
	public void UpdateUI()
	{
		setPhoto();
		setNameAndLevel();
		setGift();
		setRank();
	}

	void setPhoto()
	{
		// Each call adds a new photo instance under the button and places it first, so the
		// button's other children draw over it.
		GameObject go = MainMenuView.GetInstance().GetPhotoPrefab(friendInfo.HeadImage2Enum());
		Transform trans = go.transform;
		trans.SetParent(PhotoBtn.transform);
		trans.SetAsFirstSibling();
		trans.localPosition = Vector3.zero;
		trans.localScale = Vector3.one;
		trans.rectTransform().sizeDelta = Vector2.zero;
		go.SetActive(true);
	}

	void setNameAndLevel ()
	{
		LevelText.text = friendInfo.Level + "";
		FriendsNameText.text = friendInfo.NickName;
	}
	void setGift()
	{
		// Nothing is shown unless the friend sent a gift. If one was sent, either the claim button
		// with the gift icon or the already-received marker is shown.
		if(isGotAGift())
		{
			if(notReceived())
			{
				GameObject go = ScrollFriend.resourceHolder.CreateGiftIcon(FriendGift.getGiftIndex(friendInfo.GiftId));
				Transform trans = go.transform;
				trans.SetParent(GetGiftBtn.transform);
				trans.SetAsFirstSibling();
				trans.localPosition = Vector3.zero;
				trans.localScale = Vector3.one;
				trans.rectTransform().sizeDelta = Vector2.zero;
				go.SetActive(true);
				GetGiftBtn.SetActive(true);
			}else
			{
				AreadyGetBtn.SetActive(true);
			}
		}
	}
	void setRank()
	{
		string strRank = friendInfo.CurrentRank + "";
		  
		GameObject go = RankView.GetInstance().CreateCup();
		Transform trans = go.transform;
		trans.SetParent(RankSymbolroot);
		trans.localPosition = Vector3.zero;
		trans.rectTransform().sizeDelta = Vector2.zero;
		trans.localScale = Vector3.one;
		CupUIRemote cupui = go.GetComponent<CupUI>();
		cupui.SetCupMainUI(strRank);
		cupui.SetBestView (Vector3.one * 0.6f);
		go.SetActive(true);
		
		RankText.text = friendInfo.CurrentRank + "";
	}
	public bool isGotAGift ()
	{
		return friendInfo.HadFriSentGift2Me();
	}
	public bool notReceived ()
	{
		return ( ! friendInfo.HadIReceiveGiftFromFri());
	}
	
	void IVEGotGift()
	{
		// Marks the gift as received, saves one unit of the gift's mapped item as a FriendGift
		// prize, and swaps the claim button for the received marker.
		friendInfo.IHadReceivedGift();
		BuyManager.SavePrize(FriendGift.configId2useItemId(friendInfo.GiftId) ,1 ,PrizeSource.FriendGift);
		GetGiftBtn.SetActive(false);
		AreadyGetBtn.SetActive(true);
	}

	public void SetFriendInfo (DKSocialPlayer player)
	{
		friendInfo = player;
	}

	private enum FriendGiftEnum
	{
		FriendGiftNONE ,
		FriendGiftWAITFORRECEIVE , 
		FriendGiftRECEIVED
	}
}
