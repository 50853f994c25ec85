/*
 * Plays the reward reveal on the main menu and keeps a static instance for other code. ShowPrize
 * drains GameSession.ShowPrizeQueue into clones of the model item while the start button is
 * hidden. OnMoveEnd, once per finished item, counts items down, hides the panel when none are left
 * and fires a pending callback. bInGetNewPop keeps the event-driven ShowPrize from starting a
 * second reveal while the callback form is in progress.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class ShowPrizeController : MonoBehaviour
{
	private bool bCreateFinished;
	private static ShowPrizeController instance;
	public GameObject showPrize;
	public ShowPrizeSingle model;
	public Transform targetStar;
	public Transform targetDiamand;
	public Transform targetBag;
	public Transform outPos;
	public MainMenuPop mainmenuPop;
	public GameObject closeBtn;
	List<ShowPrizeSingle> showPrizeList = new List<ShowPrizeSingle> ();
	private System.Action showSuccess;
	private bool bInGetNewPop;


	public static ShowPrizeController GetInstance ()
	{
		return instance;
	}

	/// <summary>
	/// The static instance is whichever controller woke last.
	/// </summary>
	void Awake ()
	{
		instance = this;
	}

	void OnEnable ()
	{
		showPrize.gameObject.SetActive (false);
		model.gameObject.SetActive (false);
		GameSession.RefreshOnlyShowMainMenuPop += ShowPrize;
	}

	void OnDisable ()
	{
		GameSession.RefreshOnlyShowMainMenuPop -= ShowPrize;
	}

	void Start ()
	{
		EventTriggerListener.Get (closeBtn).onClick += DoCloseEvent;
	}

	/// <summary>
	/// Ignored until the coroutine has created every item. After that, each item's DoIt is
	/// triggered at once.
	/// </summary>
	private void DoCloseEvent (GameObject sender)
	{
		if (!bCreateFinished) {
			return;
		}
		foreach (ShowPrizeSingle show in showPrizeList) {
			show.DoIt ();
		}
	}

	/// <summary>
	/// Every sibling of the model template is destroyed except the template itself, which is reused
	/// for cloning. totalCount is set to the queue length before draining, one clone appears every
	/// 0.2 s, and bCreateFinished turns true at the end either way.
	/// </summary>
	private IEnumerator CreatePrizeListIEnum ()
	{
		yield return null;
		showPrizeList.Clear ();
		foreach (Transform child in model.transform.parent) {
			if (child != model.transform) {
				Destroy (child.gameObject);
			}			
		}
		if (GameSession.ShowPrizeQueue.Count > 0) {
			bCreateFinished = false;
			mainmenuPop.startGameBtn.SetActive (false);
			totalCount = GameSession.ShowPrizeQueue.Count;
			while (GameSession.ShowPrizeQueue.Count > 0) {
				SaveItemCount saveItem = GameSession.ShowPrizeQueue.Dequeue ();	
				ShowPrizeSingle p = Instantiate (model) as ShowPrizeSingle;
				p.itemId = saveItem.itemId;
				p.count = saveItem.count;
				p.showPrizeParent = this;
				p.transform.SetParent (model.transform.parent);
				p.transform.localPosition = Vector3.zero;
				p.transform.localScale = Vector3.one;
				p.gameObject.SetActive (true);
				showPrizeList.Add (p);
				yield return new WaitForSeconds (0.2f);
			}
		} else {
			showPrize.gameObject.SetActive (false);
			mainmenuPop.startGameBtn.SetActive (true);
		}
		bCreateFinished = true;
	}

	public void ShowPrize ()
	{
		if (bInGetNewPop) {
			return;
		}	
		if (GameSession.ShowPrizeQueue.Count > 0) {
			showPrize.gameObject.SetActive (true);
			StartCoroutine (CreatePrizeListIEnum ());
		} else {
			showPrize.gameObject.SetActive (false);
			mainmenuPop.startGameBtn.SetActive (true);
		}
	}

	/// <summary>
	/// Marks the callback form as active so event-driven ShowPrize calls return early. With an
	/// empty queue the flag is cleared straight away.
	/// </summary>
	public void ShowPrize (System.Action successAction)
	{
		bInGetNewPop = true;
		if (GameSession.ShowPrizeQueue.Count > 0) {
			showPrize.gameObject.SetActive (true);
			StartCoroutine (CreatePrizeListIEnum ());
		} else {
			showPrize.gameObject.SetActive (false);
			mainmenuPop.startGameBtn.SetActive (true);
			bInGetNewPop = false;
		}
		showSuccess = successAction;
	}

	int totalCount=0;
	/// <summary>
	/// Each call lowers totalCount, and the panel hides once it reaches zero; with 3 items the
	/// third call hides it. The start button and the stored callback act on the first call, and the
	/// callback is cleared so it runs once.
	/// </summary>
	public void OnMoveEnd (ShowPrizeSingle item)
	{		
		totalCount--;
		if(totalCount <=0){
			showPrize.gameObject.SetActive (false);		
		}
		mainmenuPop.startGameBtn.SetActive (true);
		if (showSuccess != null) {
			showSuccess ();
			showSuccess = null;
		}
		bInGetNewPop = false;
	}


}
