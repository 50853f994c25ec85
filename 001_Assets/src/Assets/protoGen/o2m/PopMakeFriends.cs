/*
 * Add-friend pop-up. The button converts the typed visible ID to a user ID and, if that succeeds,
 * sends a friend request through the upload proxy; an ID that fails conversion shows an alert
 * right away. The reply is decrypted with the device ID and its "f" field is parsed. True shows a
 * sent notice, while false or any exception goes to failed.
 */
using UnityEngine;
using LitJson;
using UnityEngine.UI;

public class PopMakeFriends :MonoBehaviour,PopMakeFriendsRemote,PopViewOfFriends.PopViewOfFriends_StubRemote
{
	//输入id的输入区域
	public Text VisiableIdInputText;

	//输入好之后点击，从数据库添加好友
	public GameObject AddfriendsBtn;

	void Start()
	{
		EventTriggerListener.Get(AddfriendsBtn).onClick = AddFriends;
	}

	void AddFriends(GameObject go)
	{
		string s;

		if(DKSocialPlayer.VisiableIdToUserId(VisiableIdInputText.text,out s))
		{
			UploadProxy.GetInstance().DoMakeFriends(s,success,failed);
		}
		else
		{
			MessageBoxInfo info = new MessageBoxInfo();
			info.title = "错误提示";
			info.content = "好友ID只能是数字且长度一定是大于3位哦";
			UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop,info);
		}


	}

	void success(WWW www)
	{
		try{
			bool s;
			// This overload also reports a bool through out s, which is not looked at here.
			string s2 =	EncryptUtil.DecrptDES (www.text , NetConstants.GetDeviceID(),out s);
			HDebug.Log(s2);

			string f = (string)JsonMapper.ToObject(s2)["f"];
			if(bool.Parse(f))
			{
				MessageBoxInfo message = new MessageBoxInfo();
				message.title = "好友请求";
				message.content = "发送请求成功";
				UIPopManager.ShowWindow(WindowID.WindowID_AlertBoxViewPop,message);
			}
			else
			{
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
		MessageBoxInfo message = new MessageBoxInfo();
		message.title = "好友请求";
		message.content = "请求失败,请输入正确的好友ID,并保证网络稳定哦";
		// Unlike the other alerts here, this one goes through the ShowAlertBox global event
		// instead of calling UIPopManager directly.
		GlobalEvent.Dispatch(GlobalEventName.ShowAlertBox,message);
		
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
