/*
 * Lists the tasks of the current task level. It clones the hidden model once per entry of
 * GetCurrentTaskLevelTaskIdList, numbers them from 1 and adds one every 0.1 s. The list is rebuilt
 * on enable and on RefreshTaskLevelUpgrade, whose level argument is not used. OnDisable destroys
 * the rows and unsubscribes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TaskLevelList : MonoBehaviour {

	public TaskIconPrefab model;
	List<TaskIconPrefab> saveList = new List<TaskIconPrefab>();

	void OnEnable () {
		model.gameObject.SetActive (false);
		InitData (GameSession.GetPlayerInfo().level);

		GameSession.RefreshTaskLevelUpgrade += InitData;
	}

	void InitData(int _level){
		// Stopping by name first ensures a new rebuild replaces one still in progress instead of
		// both adding rows to saveList.
		StopCoroutine ("InitDataInSettlementIEnum");
		StartCoroutine ("InitDataInSettlementIEnum");
	}
	/// <summary>
	/// 通关界面协程
	/// </summary>
	/// <returns>The data in settlement IE number.</returns>
	IEnumerator InitDataInSettlementIEnum(){
		yield return null;
		// Rows from the previous build are destroyed before new ones are created.
		deletePrefab ();
		model.gameObject.SetActive (false);
		int order = 1;
		foreach (InLerpTask item in GameSession.GetCurrentTaskLevelTaskIdList()) {
			TaskIconPrefab prefab = Instantiate (model);
			prefab.transform.SetParent (model.transform.parent);
			saveList.Add (prefab);

			// These are set before SetActive(true), because TaskIconPrefab.OnEnable reads them
			// right away.
			prefab.inLerpTask = item;
			prefab.iTaskOrder = order++;

			prefab.transform.localPosition = Vector3.zero;
			prefab.transform.localScale = Vector3.one;
			prefab.gameObject.SetActive (true);
			yield return new WaitForSeconds (0.1f);
		}
	}
	/// <summary>
	/// 关闭界面后销毁
	/// </summary>
	void OnDisable(){
		deletePrefab ();

		GameSession.RefreshTaskLevelUpgrade -= InitData;
	}

	void deletePrefab(){
		if (saveList.Count > 0) {
			foreach (TaskIconPrefab item in saveList) {
				Destroy (item.gameObject);
			}
		}
		saveList.Clear ();
	}
}
