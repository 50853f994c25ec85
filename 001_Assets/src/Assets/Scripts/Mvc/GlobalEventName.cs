/// <summary>
/// 全局界面事件：每个控制器监听自己的 ShowXxx / CloseXxx
/// </summary>
public enum GlobalEventName
{
    /// <summary>
    /// Members take implicit values by position, so inserting a name here shifts the value of every
    /// name after it. Names come in Show/Close pairs; MoneyViewController passes ShowMoneyView and
    /// CloseMoneyView to its base constructor as such a pair.
    /// </summary>
    ShowMainMenu,
    CloseMainMenu,

    ShowMoneyView,
    CloseMoneyView,

    ShowAlertBox,
    CloseAlertBox,

    ShowUserView,
    CloseUserView,

    ShowPlayerInfo,
    ClosePlayerInfo,

    ShowPerson,
    ClosePerson,

    ShowRoleView,
    CloseRoleView,

    ShowSkillView,
    CloseSkillView,

    /// <summary>
    /// This name has no Close counterpart in the enum.
    /// </summary>
    ShowUnlockShowView,

    ShowShop,
    CloseShop,

    ShowBag,
    CloseBag,

    ShowSignInView,
    CloseSignInView,

    ShowActivityView,
    CloseActivityView,

    ShowActivityDetailView,
    CloseActivityDetailView,

    ShowTaskView,
    CloseTaskView,

    ShowTaskTipsView,
    CloseTaskTipsView,

    ShowDailyTaskTipsView,
    CloseDailyTaskTipsView,

    ShowRankView,
    CloseRankView,

    ShowGameSetting,
    CloseGameSetting,

    ShowMileageBoxView,
    CloseMileageBoxView,

    ShowGameMainView,
    CloseGameMainView,

    ShowBuyHaoJiao_G,
    CloseBuyHaoJiao_G,

    //礼包
    ShowMYYBag,
    CloseMYYBag,

    ShowXinShouBag,
    CloseXinShouBag,

    ShowMeiRiBag,
    CloseMeiRiBag,

    ShowDaoJuBag,
    CloseDaoJuBag,

    ShowHaoHuaBag,
    CloseHaoHuaBag,
}
