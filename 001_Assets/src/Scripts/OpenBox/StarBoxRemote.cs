/// <summary>
/// Declares an empty interface that has no members at all.
/// </summary>
interface StarBoxRemote {
}
