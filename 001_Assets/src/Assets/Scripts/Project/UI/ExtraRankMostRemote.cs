/// <summary>
/// Interface with a single member that updates the extra player set.
/// </summary>
interface ExtraRankMostRemote {
    void UpdateExtraPlayerSet();
}
