/// <summary>
/// Declares an empty interface; implementers take on no members from it.
/// </summary>
interface PopMakeFriendsRemote {
}
