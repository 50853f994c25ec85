using DKPro;

/// <summary>
/// 解锁服装、宠物后弹出解锁展示窗口
/// </summary>
public class UnlockShowViewController : BaseController
{
    public UnlockShowViewController()
    {
        GlobalEvent.add(GlobalEventName.ShowUnlockShowView, ShowUnlockShowView);
    }

    /// <summary>
    /// args[0]：true 为服装（args[1] 是 DKClothes），false 为宠物（args[1] 是 DKPet）
    /// </summary>
    private void ShowUnlockShowView(params object[] args)
    {
        int id = (bool)args[0] ? ((DKClothes)args[1]).id : ((DKPet)args[1]).id;
        UIPopManager.ShowWindow(WindowID.WindowID_UnlockShowView, id);
    }
}
