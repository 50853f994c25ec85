/// <summary>
/// Cup kinds in declared order: none, new player, Bronze, Sliver, Gold, Diamond.
/// </summary>
public enum CupTypeEnum
{
    CupType_NONE,
    CupType_NewPlayer,
    CupType_Bronze,
    CupType_Sliver,
    CupType_Gold,
    CupType_Diamond,
}
