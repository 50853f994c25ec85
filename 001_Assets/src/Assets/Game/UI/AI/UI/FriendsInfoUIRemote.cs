/// <summary>
/// Contract with one call that fills friend info from a DKSocialPlayer.
/// </summary>
interface FriendsInfoUIRemote {
    void SetFriendInfo(DKSocialPlayer player);
}
