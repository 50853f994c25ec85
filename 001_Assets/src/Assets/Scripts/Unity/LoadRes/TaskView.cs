/*
 * Task window. Start hooks the close button once. Each enable shows the money view and initializes
 * and refreshes the child DailyTaskView. Closing hides both this window and the money view.
 */
using UnityEngine;
using lanrivio;

public class TaskView : UIBaseWindow {

	public GameObject closeTaskButton;

	public override void InitWindowOnAwake()
	{
		base.InitWindowOnAwake ();
	}

	public override void InitWindowOnStart()
	{
		base.InitWindowOnStart();

		EventTriggerListener.Get(closeTaskButton).onClick +=  ClosePop;
    }
    public override void InitWindowOnEnable()
	{
		base.InitWindowOnEnable ();
		UIPopManager.ShowWindow (WindowID.WindowID_MoneyView);
		// A DailyTaskView is expected under this window; InitDailyUI runs before UpdateUI.
		DailyTaskView dailyTaskView = GetComponentInChildren<DailyTaskView> ();
		dailyTaskView.InitDailyUI ();
		dailyTaskView.UpdateUI ();
    }
	#region 实现方法
	/// <summary>
	/// 关闭任务界面
	/// </summary>
	/// <param name="sender">Sender.</param>
	public void ClosePop (GameObject sender)
	{
		HideWindow (null);
		UIPopManager.HidWindowById (WindowID.WindowID_MoneyView);
    }
	#endregion
}
