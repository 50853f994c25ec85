/// <summary>
/// Declares no members, so any type can implement it with nothing to supply.
/// </summary>
interface DistanceBoxRemote {
}
