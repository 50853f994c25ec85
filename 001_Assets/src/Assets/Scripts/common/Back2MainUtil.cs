/// <summary>
/// 用于回到主界面前关闭所有窗口（包括UIManager管理的和其它窗口类）
/// </summary>
public static class Back2MainUtil
{
    /// <summary>
    /// Raises six close events through GlobalEvent, in the order of the statements below. Whether
    /// each view actually closes depends on its own handler for that event.
    /// </summary>
    public static void Back2Main()
    {
        GlobalEvent.Dispatch(PauseAndResumeViewController.PauseAndResumeViewEnum.PauseAndResumeViewClose);  //关闭暂停界面(UIManager管理的界面)
        GlobalEvent.Dispatch(GlobalEventName.CloseGameMainView);        //关闭玩游戏的相关界面
        GlobalEvent.Dispatch(GlobalEventName.CloseMileageBoxView);      //关闭里程奖励箱相关界面
        GlobalEvent.Dispatch(GameTasksViewController.GameTasksViewEnum.GameTasksViewClose);//屏幕下的任务关闭
        GlobalEvent.Dispatch(GlobalEventName.CloseTaskTipsView);            //关闭任务提示界面
        GlobalEvent.Dispatch(ItemPowerUpViewController.ItemPowerUpViewEnum.ItemPowerUpViewClose); //关闭道具升级界面(UIManager管理的界面)
    }
}
