/// <summary>
/// Rank groups counted from RankGroup_NONE (0) to RankGroup_DD_3 (13). For example, NP_1 is 1, BR_1
/// is 4 and GD_3 is 12.
/// </summary>
public enum RankGroupEnum
{
    RankGroup_NONE,
    RankGroup_NP_1,
    RankGroup_NP_2,
    RankGroup_NP_3,
    RankGroup_BR_1,
    RankGroup_BR_2,
    RankGroup_BR_3,
    RankGroup_SL_1,
    RankGroup_SL_2,
    RankGroup_SL_3,
    RankGroup_GD_1,
    RankGroup_GD_2,
    RankGroup_GD_3,
    RankGroup_DD_3,
}
