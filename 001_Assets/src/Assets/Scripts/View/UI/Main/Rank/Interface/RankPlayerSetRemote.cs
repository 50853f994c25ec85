/// <summary>
/// Contract with a validity check and an update of the own rank score.
/// </summary>
interface RankPlayerSetRemote {
    bool IsValid();
    void UpdateMyRankScore(int score);
}
