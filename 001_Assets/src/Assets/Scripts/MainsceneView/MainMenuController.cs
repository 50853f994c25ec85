/// <summary>
///MainMenuController
/// </summary>
public class MainMenuController : BaseController
	
{
    /// <summary>
    /// 构造函数
    /// </summary>
	public MainMenuController():base(typeof(MainMenuView),GlobalEventName.ShowMainMenu,GlobalEventName.CloseMainMenu)
	{
		
	}
}
