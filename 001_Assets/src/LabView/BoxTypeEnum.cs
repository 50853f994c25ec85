/// <summary>
/// 宝箱类型，值为该宝箱在抽奖表(LabDraw)中的第一个id
/// </summary>
public enum BoxTypeEnum
{
    /// <summary>
    /// NONE is 0, the default of an unset BoxTypeEnum field; every other member is nonzero.
    /// </summary>
    NONE = 0,
    StarBox = 11001001,
    DiamondBox = 11003001,
    DistanceBox = 11004001,
    RandomFreshBox = 11005001,
    RandomJuniorBox = 11006001,
    RandomSeniorBox = 11007001,
    TasksBox = 11008001,
    LevelUpBox = 11009001,
}
