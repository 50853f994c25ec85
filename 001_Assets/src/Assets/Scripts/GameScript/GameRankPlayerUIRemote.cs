/// <summary>
/// Contract for the rank player panel: open it, set the next player, update the score left to reach
/// them, and close it.
/// </summary>
interface GameRankPlayerUIRemote {
    void OpenPlayerUI();
    void SetNextPlayer(DKSocialPlayer nextPlayer);
    void UpdateScore2NextPlayer(int leftScore);
    void ClosePlayerUI();
}
