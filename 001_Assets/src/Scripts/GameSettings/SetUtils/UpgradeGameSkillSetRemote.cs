/// <summary>
/// Declares an empty interface with no members to implement.
/// </summary>
interface UpgradeGameSkillSetRemote {
}
