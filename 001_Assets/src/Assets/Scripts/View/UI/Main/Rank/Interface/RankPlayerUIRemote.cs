/// <summary>
/// Rank row contract that sets the rank, view type, award and an in-most-list flag, and refreshes.
/// </summary>
interface RankPlayerUIRemote : ExtraRankPlayerUIRemote, RankOrHisScoreUpView.IPrepareRankOrHisUpUI {
    void SetPlayerRank(RankEnum rank, RankView.RankViewType rankViewType_, RankAward rankAward_, bool isInRankMost);
    void UpdateUI();
}
