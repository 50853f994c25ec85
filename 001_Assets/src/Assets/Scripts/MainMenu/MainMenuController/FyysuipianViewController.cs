/// <summary>
/// 沸羊羊碎片领取（主界面 fyyBtn 发出 ShowFyysuipian）
/// </summary>
public class FyysuipianViewController : BaseController
{
    public enum FyysuipianViewEnum
    {
        ShowFyysuipian,
    }
}
