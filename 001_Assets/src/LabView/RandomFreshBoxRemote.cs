/// <summary>
/// Declares no members, so a type implementing it needs no added code.
/// </summary>
interface RandomFreshBoxRemote {
}
