/// <summary>
/// 货币栏的打开、关闭事件（界面是 UILoader 的 WindowID_MoneyView 窗口）
/// </summary>
public class MoneyViewController : BaseController
{
	public MoneyViewController()
		: base(typeof(MoneyView), GlobalEventName.ShowMoneyView, GlobalEventName.CloseMoneyView)
	{
	}
}
