/// <summary>
/// Channel ids: qudaoId_none is 0 and qudaoId_Ali is 1. NULL is an alias with the same value, 0.
/// </summary>
public enum QuDaoIdEnum
{
    qudaoId_none,
    qudaoId_Ali,
    NULL = qudaoId_none,
}
