/// <summary>
/// Point categories counted from none (0) through bag (6).
/// </summary>
public enum PointTypeEnum
{
    none,

    playerLevel,
    sign,
    luckdraw,
    activity,
    lockHeroMain,
    bag,
}
