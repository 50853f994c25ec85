/// <summary>
/// Rank view contract that is also a TimeCountDown.TimeCountEvent and takes a title.
/// </summary>
interface RankViewRemote : TimeCountDown.TimeCountEvent {
    void SetTittle(string tittle);
}
