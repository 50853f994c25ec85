/// <summary>
/// An interface with no members, so implementing it requires no extra code.
/// </summary>
interface RandomSeniorBoxRemote {
}
