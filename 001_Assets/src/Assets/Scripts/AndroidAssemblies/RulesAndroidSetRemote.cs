/// <summary>
/// Declares no members, so implementing it adds no calls to a type.
/// </summary>
interface RulesAndroidSetRemote {
}
