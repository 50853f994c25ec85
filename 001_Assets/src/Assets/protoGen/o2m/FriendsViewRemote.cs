/// <summary>
/// Declares an empty interface that has no members for implementers to provide.
/// </summary>
interface FriendsViewRemote {
}
