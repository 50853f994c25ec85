/// <summary>
/// 沸羊羊碎片领取（主界面 fyyBtn 发出 ShowFyysuipian），界面 FYYsuipianLingQu
/// </summary>
public class FyysuipianViewController : BaseController
{
    public enum FyysuipianViewEnum
    {
        ShowFyysuipian,
        CloseFyysuipian,
    }

    /// <summary>
    /// The base constructor hooks these two events to OnShow and OnClose; since FYYsuipianLingQu is
    /// a BaseView, it opens through ViewBaseData.
    /// </summary>
    public FyysuipianViewController()
        : base(typeof(FYYsuipianLingQu), FyysuipianViewEnum.ShowFyysuipian, FyysuipianViewEnum.CloseFyysuipian)
    {
    }
}
