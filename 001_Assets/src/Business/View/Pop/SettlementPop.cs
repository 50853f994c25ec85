/*
 * Builds the end-of-run results screen. On enable it records distance, score, stars and collected
 * diamonds into GameSession and the player's stored data. It uploads the score when it beats the
 * weekly best and shows the totals with a counting animation. If the run yielded boxes, they pop
 * in one by one and the open-box button replaces the back button. Closing routes to box opening,
 * the PK result view, or the main menu, depending on state.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
using lanrivio;

public class SettlementPop : UIBaseWindow
{
	public GameObject closeBtn;
	public GameObject openBoxBtn;
	public GameObject backToMainBtn;
	public GameObject modelParent;
	public GameObject weekHighScorePic;
	public Transform boxIconParent;
	public Transform invokeTask;
	public Text weekScoreText;
	public Text curScoreText;
	public Text starCountText;
	public Text diamandCountText;
	private int curScore;
	private int curBiaoXianFen;
	private int starCount;
	private int weekScore;
	private int diamandCount;
	private bool isWeekHighFlag;

	/// <summary>
	/// Order matters: the weekly best is compared before SavePlayerScore stores the new score.
	/// weekScore is read afterwards, so the label shows the value as it stands after saving.
	/// Diamonds and stars go to GameSession.SaveItemDiamandAndStar as one list, and the task panel
	/// appears 0.5 s later via Invoke.
	/// </summary>
	public override void InitWindowOnEnable ()
	{
		base.InitWindowOnEnable ();
		EventTriggerListener.Get (closeBtn).onClick += BackToMain;
		EventTriggerListener.Get (backToMainBtn).onClick += BackToMain;
		GameSession.selfDistance = GameSession.GetDistance ();
		GameSession.SaveDistanceForRobat (GameSession.GetDistance ());
		weekHighScorePic.SetActive (false);
		isWeekHighFlag = false;
		GameSession.EnterSettlement ();
		GameSession.SaveTaskProgressAfterSettlement ();
		if (GameSession.openBoxQueueFromGame.Count > 0) {
			CreateBoxList ();
			EventTriggerListener.Get (openBoxBtn).onClick += OpenBoxEvent;	
			openBoxBtn.gameObject.SetActive (true);
			backToMainBtn.gameObject.SetActive (false);
		} else {
			backToMainBtn.gameObject.SetActive (true);
			openBoxBtn.gameObject.SetActive (false);
		}

		GameSession.IsFinishTaskLevel ();
		curScore = GameSession.GetScore ();
		if (curScore > GameSession.GetPlayerInfo ().weekHighScore) {
			// 这个说明: 这里有上传的周排行榜
			UploadProxy.GetInstance ().DoUploadScore (curScore);
			isWeekHighFlag = true;
		}
		GameSession.SavePlayerScore (curScore);
		starCount = GameSession.GetStar ();
		GameSession.selfScore = curScore;
		GameSession.selfStar = starCount;
		diamandCount = GameSession.CollectDiamandCount;
		List<SaveItemCount> tempList = new List<SaveItemCount> ();
		tempList.Add (new SaveItemCount (3000002, diamandCount));
		tempList.Add (new SaveItemCount (3000001, starCount));
		GameSession.SaveItemDiamandAndStar (tempList);
		weekScore = GameSession.GetPlayerInfo ().weekHighScore;
		AudioController.Instance.PlayMusic(13000002);
		PlayerSession.GetInstance().ReStartGame();
		ShowText ();
		AccountManager.getInstance().AccountDistance((int)PlayerSession.GetInstance().GetPlayerTotalRunDistance);
		AccountManager.getInstance().AccountRunTime(PlayerSession.GetInstance().GetPlayerTotalRunTime());
		Invoke("InvokeShwoTask",0.5f);

	}

	void InvokeShwoTask()
	{
		invokeTask.gameObject.SetActive(true);
	}

	void OnDisable ()
	{
		
	}

	/// <summary>
	/// The score label is animated by RollWords; star, week-best and diamond labels are set
	/// immediately.
	/// </summary>
	private void ShowText ()
	{
		starCountText.text = starCount + string.Empty;
		weekScoreText.text = "本周最高分:" + weekScore + string.Empty;
		StartCoroutine ("RollWords");
		diamandCountText.text = diamandCount + string.Empty;
	}

	/// <summary>
	/// Boxes still pending take priority and go through OpenBoxEvent. Next, an existing PKRobat
	/// instance sends the player to the PK result view. Otherwise every window is hidden, the main
	/// menu opens and the mileage box view is requested.
	/// </summary>
	private void BackToMain (GameObject sender)
	{
		if(GameSession.openBoxQueueFromGame.Count > 0) {
			OpenBoxEvent(null);
		}
		else if(PKRobat.GetInstance() != null) {
			UIPopManager.ShowWindow(WindowID.WindowID_PKResultView);
			DestroyWindow();
		}
				else {
					DestroyWindow ();
					UIPopManager.HidAllWindow ();
					UIPopManager.ShowWindow (WindowID.WindowID_MainMenuView);
					GameSession.AfterBackHome (2);
					GlobalEvent.Dispatch (GlobalEventName.ShowMileageBoxView);
				}
	}
	
	/// <summary>
	/// Hands the run's box queue to GameSession.AddopenBoxQueue. It then resets the buttons and
	/// clears the model display so the window is back in its no-box state.
	/// </summary>
	private void OpenBoxEvent (GameObject sender)
	{
		DestroyWindow ();
		GameSession.AddopenBoxQueue (GameSession.openBoxQueueFromGame);	
		backToMainBtn.gameObject.SetActive (true);
		openBoxBtn.gameObject.SetActive (false);
		foreach (Transform child in modelParent.transform) {
			Destroy (child.gameObject);
		}
	}

	private void CreateBoxList ()
	{
		foreach (Transform child in boxIconParent) {
			Destroy (child.gameObject);
		}
		if (GameSession.openBoxQueueFromGame.Count > 0) {
			StartCoroutine ("CreateBoxIEnum");
		}
	}

	/// <summary>
	/// Waits one frame, then adds a 100x100 box icon per queued box, appended last among its
	/// siblings. Each icon scales up from zero over 0.6 s with 0.3 s between icons, so neighbouring
	/// animations overlap.
	/// </summary>
	private IEnumerator CreateBoxIEnum ()
	{
		yield return null;
		for(int i =0;i< GameSession.openBoxQueueFromGame.Count;i++)
		{
			RectTransform rect = HeroLoader.RectBoxIconByBoxType (GameSession.openBoxQueueFromGame.ToArray () [i]) as RectTransform;
			rect.SetParent (boxIconParent);
			rect.SetSiblingIndex (boxIconParent.childCount);
			rect.localPosition = Vector3.zero;
			rect.localScale = Vector3.one;
			rect.sizeDelta = new Vector2 (100.0f, 100.0f);
			rect.gameObject.SetActive (true);
			rect.localScale=Vector3.zero;
			rect.DOScale(Vector3.one, 0.6f);
			yield return new WaitForSeconds (0.3f);

		}

	}

	/// <summary>
	/// fLerp grows by fixedDeltaTime per fixed step, so the count lasts about one second. With a
	/// step of 0.02 and a score of 1000 the label passes 500 after about 25 steps. The final
	/// assignment puts the exact score back and only then reveals the week-high badge.
	/// </summary>
	private IEnumerator RollWords ()
	{
		yield return null;
		curScoreText.text = 0 + string.Empty;
		int tempNum = 0;
		
		float fLerp = 0f;
		while (fLerp <= 1.0f) {
			fLerp += Time.fixedDeltaTime;
			yield return new WaitForFixedUpdate ();//下一个固定刷新调用
			tempNum = (int)(fLerp * curScore);
			curScoreText.text = tempNum + string.Empty;
		}
			 curScoreText.text = curScore + string.Empty;
			 weekHighScorePic.SetActive (isWeekHighFlag);
	}
}
