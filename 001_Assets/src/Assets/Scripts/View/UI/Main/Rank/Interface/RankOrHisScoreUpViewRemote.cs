/// <summary>
/// Duty-chain link that reports whether an up event exists and takes the new score plus two players
/// with old scores.
/// </summary>
interface RankOrHisScoreUpViewRemote : IDutyChain {
    bool HasUpEvent();
    void SetData(int myNewScore, DKSocialPlayer meWithOldScore, DKSocialPlayer otherWithOldScore);
}
