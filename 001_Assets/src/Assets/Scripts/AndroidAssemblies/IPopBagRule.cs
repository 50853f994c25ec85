/// <summary>
/// 按界面 id 弹出礼包的规则
/// </summary>
public interface IPopBagRule
{
    void PopABagView(int viewid = 0);
}
