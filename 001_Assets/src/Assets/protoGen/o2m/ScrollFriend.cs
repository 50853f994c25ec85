/*
 * Friend list scroll. On each enable it frees its pooled rows and, over several frames, creates
 * one FriendsInfoUI row per friend in PlayerSelf's FriendsSet, hiding the friends view's empty
 * notice when the set is valid. The static resourceHolder lets the request and remove handlers
 * call UpdateScroll after they change friend data. CreateGiftIcon builds a pooled icon from
 * giftsIconPrefab by index.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine.UI;

/// <summary>
/// 用来存放FriendInfoUI的ScrollView
/// </summary>
public class ScrollFriend :MonoBehaviour,ScrollFriendRemote
{
	public static ScrollFriend resourceHolder;

	public string friendsInfoPrefab;

	public string[] giftsIconPrefab;

	private PrefabPoolableRemote poolRemote;
	
	void Awake ()
	{
		resourceHolder = this;
		poolRemote = new PrefabPoolable(this.gameObject);
	}
	
	void OnEnable () {
		
		UpdateScroll();
	}
	
	void Start () {
		
	}

	
	void OnDestory()
	{
		poolRemote.FreePooling();
		resourceHolder = null;
	}
	
	
	
	public void UpdateScroll ()
	{
		//消除旧的prefab实例
		DestoryOldScroll();
		GenerateScroll();
	}
	
	//En: destory all of previous perfabs
	//销毁旧的朋友列表
	public  void DestoryOldScroll()
	{
		poolRemote.FreePooling();
	}
	
	//En:instantiate new prefabs from the playerset
	//产生一个新的朋友列表
	public  void GenerateScroll()
	{
		StartCoroutine(createPrefabsStep());
	}
	
	IEnumerator createPrefabsStep()
	{
		yield return null;//避免黑屏太久,系统死掉了

		FriendPlayerSet friendsSet = DKSocialPlayer.PlayerSelf.FriendsSet;

		// When the set is not valid, no rows are created and the notice is left as FriendsView set
		// it.
		if(friendsSet.IsValid())
		{
			//关闭"还没有好友,添加一下把"文本
			FriendsView.Instance.CloseNoticeTextUI();

			// Runs from the last entry to the first; with three friends the rows are created for
			// indices 2, 1, 0.
			for(int i= friendsSet.MyFriends.Count-1; i>=0;i--)
			{
				friendsSet.MyFriends[i].Show();
				GameObject rankplayer = poolRemote.CreatePrefab(friendsInfoPrefab);
				Transform rankplayerT = rankplayer.transform;
				rankplayerT.localScale = Vector3.one;
				rankplayerT.localPosition = Vector3.zero;
				FriendsInfoUIRemote remote = rankplayer.GetComponent<FriendsInfoUI>();
				remote.SetFriendInfo(friendsSet.MyFriends[i]);
				rankplayer.SetActive(true);
				// Yields after each row, so one row is added per frame.
				yield return null;
			}
		}
	}

	//根据编号生成礼物的icon
	public GameObject CreateGiftIcon(int giftNo)
	{
		// giftNo must be a valid index into giftsIconPrefab; otherwise the array access throws
		// IndexOutOfRangeException.
		return  poolRemote.CreatePrefab(giftsIconPrefab[giftNo]);
	}

}
