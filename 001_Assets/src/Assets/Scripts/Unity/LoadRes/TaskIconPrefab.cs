/*
 * Renders one task line. TaskLevelList sets inLerpTask and iTaskOrder before activating it. Each
 * enable renders the line and subscribes to RefreshTaskIcon, and a refresh re-renders only for
 * this task's id. The jump button asks for confirmation of the skip cost, and the first button
 * then calls GameSession.JumpTask.
 */
using UnityEngine;
using UnityEngine.UI;
using lanrivio;

public class TaskIconPrefab : MonoBehaviour {

	[HideInInspector]
	public InLerpTask inLerpTask;
	[HideInInspector]
	public int iTaskOrder;

	public Text taskDescText;
	public GameObject jumpBtn;


	void Start () {
		if (jumpBtn != null) {
			EventTriggerListener.Get (jumpBtn).onClick += JumpEvent;
		}
	}
	void OnEnable(){
		InitData ();
		// Subscribing here and unsubscribing in OnDisable keeps one handler while the line is
		// active.
		GameSession.RefreshTaskIcon += Refresh;
	}
	void OnDisable(){
		GameSession.RefreshTaskIcon -= Refresh;
	}

	void Refresh(int _taskId){
		if (inLerpTask.taskId != _taskId) {
			return;
		}
		InitData ();
	}

	void InitData(){
		SaveTaskProgressInfo s = GameSession.GetSaveTaskProgressInfoByTaskId (inLerpTask.taskId);
		// A finished task shows count/count, for example "(5/5)", even when haveCount is higher,
		// and hides the jump button.
		if (s.haveCount >= s.needCount) {
			if (jumpBtn != null) {
				jumpBtn.SetActive (false);
			}
			taskDescText.text = "任务" + iTaskOrder + "." + HeroLoader.GetTaskDesc (inLerpTask.taskId, "(" + inLerpTask.count + "/" + inLerpTask.count + ")");
		} else {
			if (jumpBtn != null) {
				jumpBtn.SetActive (true);
			}
			taskDescText.text = "任务" + iTaskOrder + "." + HeroLoader.GetTaskDesc (inLerpTask.taskId, "(" + s.haveCount + "/" + inLerpTask.count + ")");
		}
	}

	void JumpEvent(GameObject sender){
		// Any cost item other than 3000002 is labelled with the star text.
		string str = "星星";
		if (inLerpTask.jumpCost.itemId == 3000002) {
			str = "宝石";
		}
		UIPopManager.ShowWindow (WindowID.WindowID_AlertBoxViewPop, new MessageBoxInfo (){ btns = "确定" + "|" + "取消", content = "是否花费" + inLerpTask.jumpCost.count + "个" + str + "跳过任务", callback = tipsCallBack });

	}
	void tipsCallBack(int i, params object[] args){
		// Index 0 is the first entry of btns, the confirm button.
		if (i == 0) {
			if (GameSession.JumpTask (inLerpTask)) {
			}
		}
	}
}
