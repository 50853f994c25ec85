/*
 * Friend-request pop-up. Each time it is enabled, it frees its pooled rows and rebuilds one
 * MakeFriendsUI row per entry in PlayerSelf's ApplyFriendsMsgSet, spreading the work across frames
 * in a coroutine. Its add button asks the shared PopViewOfFriends to switch to the add-friend
 * pop-up. Open and Close only toggle the object.
 */
using UnityEngine;
using LitJson;
using System.Collections;

public class PopFriendsMessage :MonoBehaviour,PopFriendsMessageRemote,PopViewOfFriends.PopViewOfFriends_StubRemote
{
	//黄色的"添加好友按钮"
	public GameObject AddFriends;

	public string MakeFriendPrefab;

	public Transform MakeFriendsRoot;

	public static PopFriendsMessage instance = null;
	private PrefabPoolableRemote poolRemote;
	private FriendsView resourceHolder;
	void Awake(){
		// Captured once here; if FriendsView has not set Instance yet, this stays null and
		// openAddFriends will fail.
		resourceHolder = FriendsView.Instance;
		instance = this;
		poolRemote = new PrefabPoolable(MakeFriendsRoot.gameObject);
	}
	
	void OnEnable ()
	{
		UpdateUI();
	}

	void Start ()
	{

		EventTriggerListener.Get(AddFriends).onClick = openAddFriends;
	}

	void OnDestory()
	{
		poolRemote.FreePooling();
	}

	void openAddFriends(GameObject go)
	{
		PopViewOfFriendsRemote remote = resourceHolder.popViewOfFriends;
		remote.OpenMakeFriends();
	}

	public void Close ()
	{
		this.gameObject.SetActive(false);
	}

	public void Open ()
	{
		this.gameObject.SetActive(true);
	}


	public void UpdateUI ()
	{

		//消除旧的prefab实例
		DestoryOld();
		GenerateNew();
	}

	//En: destory all of previous perfabs
	//销毁旧的朋友
	public void DestoryOld()
	{
		poolRemote.FreePooling();
	}

	public void GenerateNew()
	{
		StartCoroutine(createPrefabsStep());
	}

	IEnumerator createPrefabsStep()
	{

		yield return null;

		if(DKSocialPlayer.PlayerSelf.ApplyFriendsMsgSet!=null)
		{
			for(int i=0; i< DKSocialPlayer.PlayerSelf.ApplyFriendsMsgSet.Count;i++)
			{
				// One row is created per frame, after an initial wait, so ten requests take about
				// eleven frames to appear.
				yield return null;

				GameObject makeGo = poolRemote.CreatePrefab(MakeFriendPrefab);
				Transform makeT = makeGo.transform;
				makeT.localPosition = Vector3.zero;
				makeT.localScale = Vector3.one;
				MakeFriendsUIRemote remote = makeGo.GetComponent<MakeFriendsUIRemote>();
				// The count is re-read on every pass, so if the set changes between frames the
				// loop follows its new size.
				remote.SetFriendInfo(DKSocialPlayer.PlayerSelf.ApplyFriendsMsgSet[i]);
				makeGo.SetActive(true);
			}
		}
	}
}
