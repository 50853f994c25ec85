/// <summary>
/// Interface to give a UI an extra player's rank and update it.
/// </summary>
interface ExtraRankPlayerUIRemote {
    void SetExtraPlayerRank(ExtraDKSocialPlayer extraPlayer);
    void UpdateExtraRank();
}
