/*
 * Keeps the star and gem texts in step with the save data. Enabling subscribes to
 * GameSession.RefreshItemCount and refreshes at once, and disabling unsubscribes.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 货币栏：显示存档里的星星、宝石数量，数量变化时刷新。
/// 各界面打开时 ShowWindow(WindowID_MoneyView)，关闭时 HidWindowById（UIPopManager 按次数计数），
/// MVC 界面用 GlobalEventName.ShowMoneyView / CloseMoneyView
/// </summary>
public class MoneyView : UIBaseWindow
{
	public Text starCountText;
	public Text diamandCountText;

	public override void InitWindowOnEnable()
	{
		base.InitWindowOnEnable();
		GameSession.RefreshItemCount += RefreshMoney;
		RefreshMoney();
	}

	void OnDisable()
	{
		// Without this, a hidden window keeps being refreshed, and each enable adds one more
		// handler.
		GameSession.RefreshItemCount -= RefreshMoney;
	}

	void RefreshMoney()
	{
		starCountText.text = GameSession.GetItemCount(StaticResourceInfo.Item_Star_ID).ToString();
		diamandCountText.text = GameSession.GetItemCount(StaticResourceInfo.Item_Diamand_ID).ToString();
	}
}
