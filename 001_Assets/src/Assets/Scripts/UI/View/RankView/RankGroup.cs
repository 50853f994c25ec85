/// <summary>
/// 段位组，顺序与 RankGroupEnum 相同
/// </summary>
public enum RankGroup
{
    /// <summary>
    /// The values run from None = 0 to Diamond2 = 13 in declaration order. Any change must keep
    /// RankGroupEnum in the same order.
    /// </summary>
    None,
    Normal,
    Normal1,
    Normal2,
    Bronze,
    Bronze1,
    Bronze2,
    Silver,
    Silver1,
    Silver2,
    Gold,
    Gold1,
    Gold2,
    Diamond2,
}
