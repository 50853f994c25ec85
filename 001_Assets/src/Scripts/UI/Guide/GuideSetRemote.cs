/// <summary>
/// Declares an empty interface; implementers provide no members for it.
/// </summary>
interface GuideSetRemote {
}
