/*
 * Popup that builds the sign-in list. Opening it shows the money view, hooks the close button and
 * starts CreateSignBar. That coroutine compares today's day of the month with the last saved sign
 * day to decide whether today is claimed. It takes the first saved entry with isSign -1 as today's
 * row, and rebuilds the list from repeatSignBarIconList when no such entry exists and today is
 * unclaimed. Rows from today onward are added below, and earlier rows are inserted above, shifting
 * the content so today stays in view. OnDisable destroys every row.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using lanrivio;

public class SignInPop : UIBaseWindow{

	public ScrollRect scrollRect;
	public SignBarPrefab barPrefab;
	public GameObject closeBtn;
	List<SignBarPrefab> tempBarList = new List<SignBarPrefab>();

	public override void InitWindowOnEnable(){
		UIPopManager.ShowWindow (WindowID.WindowID_MoneyView);

		EventTriggerListener.Get (closeBtn).onClick += ClosePop;
		base.InitWindowOnEnable ();
		StartCoroutine (CreateSignBar ());
	}

	void ClosePop(GameObject sender){
		DestroyWindow (null);
		UIPopManager.HidWindowById (WindowID.WindowID_MoneyView);
	}

	void OnDisable(){
		foreach (SignBarPrefab item in tempBarList) {
			Destroy (item.gameObject);
		}
		tempBarList.Clear ();
		scrollRect.content.localPosition = new Vector3 (0f, 0f, 0f);
	}

	IEnumerator CreateSignBar(){
		yield return null;
		//获取当前天数
		int currentday = DateTime.Now.Day;
		//获取当时先存入的时间
		int lastSaveSignDay = GameSession.GetLastSaveSignDay ();
		//是否已经签到
		bool isSigned = false;
		if (currentday == lastSaveSignDay) {
			isSigned = true;
		} else {
			isSigned = false;
		}
		GameSession.RedPointEvent (PointTypeEnum.sign, !isSigned);
		//开始位置
		int showIndex = -99;//总数据应该从哪开始显示          -99的时候是已经签到完再次签到
		for (int i = 0; i < XmlSaveGameData.gameData.saveSignInfoList.Count; i++) {
			if (XmlSaveGameData.gameData.saveSignInfoList [i].isSign == -1) {
				showIndex = i;
				break;
			}
		}
		if (isSigned) {
			// When today is claimed, today's row is the one before the first unsigned entry. For
			// example, entries 0–2 signed and 3 unsigned gives 2; all 7 signed gives 7 - 1 = 6.
			showIndex = (showIndex == -99 ? XmlSaveGameData.gameData.saveSignInfoList.Count : showIndex) - 1;
		}
		//已经签到完了，开始新循环
		if (showIndex == -99 && currentday != lastSaveSignDay) {
			XmlSaveGameData.gameData.saveSignInfoList.Clear ();
			foreach (SignBarIcon item in HeroLoader.repeatSignBarIconList) {
				XmlSaveGameData.gameData.saveSignInfoList.Add (new SaveSignInfo (item.signbarId, -1));
			}
			showIndex = 0;
		}

		scrollRect.content.localPosition = new Vector3 (0f, 0f, 0f);
		// Each saved entry is matched to its SignBarIcon by signID, and the short wait spreads the
		// row creation over frames.
		for (int i = showIndex; i < XmlSaveGameData.gameData.saveSignInfoList.Count; i++) {
			foreach (SignBarIcon item2 in HeroLoader.signBarIconList) {
				if (XmlSaveGameData.gameData.saveSignInfoList [i].signID == item2.signbarId) {
					yield return new WaitForSeconds (0.002f);
					SignBarPrefab bar = Instantiate (barPrefab);
					bar.signBarIcon = item2;
					bar.signStateStr = "未达成";
					// Only the row at showIndex is expanded and carries the claimed state; later
					// rows stay unreached.
					if (i == showIndex) {
						bar.isCurrentDay = true;
						bar.isSigned = isSigned;
						if (isSigned) {
							bar.signStateStr = "已领取";
						}
					}
					bar.iLocalDay = currentday;
					bar.iDay = i + 1;
					bar.transform.SetParent (barPrefab.transform.parent);
					bar.transform.localPosition = Vector3.zero;
					bar.transform.localScale = Vector3.one;
					bar.gameObject.SetActive (true);
					tempBarList.Add (bar);
				}
			}
		}

		// Earlier days are created newest first, and each goes to sibling index 0, so they end in
		// day order above today and all show as claimed.
		for (int i = showIndex-1; i >= 0 ; i--) {
			foreach (SignBarIcon item2 in HeroLoader.signBarIconList) {
				if (XmlSaveGameData.gameData.saveSignInfoList [i].signID == item2.signbarId) {
					yield return new WaitForSeconds (0.002f);
					SignBarPrefab bar = Instantiate (barPrefab);
					bar.signBarIcon = item2;
					if (i == showIndex) {
						bar.isCurrentDay = true;
						bar.isSigned = isSigned;
					}
					bar.signStateStr = "已领取";
					bar.iLocalDay = currentday;
					bar.iDay = i + 1;
					bar.transform.SetParent (barPrefab.transform.parent);
					bar.transform.SetSiblingIndex (0);
					bar.transform.localPosition = Vector3.zero;
					bar.transform.localScale = Vector3.one;
					bar.gameObject.SetActive (true);
					tempBarList.Add (bar);
					// Each earlier row is a collapsed 100-high row, so raising the content by 100
					// per row keeps today's row at the top of view. With showIndex 3, the content
					// ends at y = 300.
					scrollRect.content.localPosition = scrollRect.content.localPosition + new Vector3 (0f, 100f, 0f);
				}
			}
		}
	}
}
