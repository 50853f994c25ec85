/// <summary>
/// Contract that fills a view from an ApplyFriendsMsg.
/// </summary>
interface MakeFriendsUIRemote {
    void SetFriendInfo(ApplyFriendsMsg player);
}
