/// <summary>
/// Declares no members; any class or struct can implement it without adding code.
/// </summary>
interface RandomJuniorBoxRemote {
}
