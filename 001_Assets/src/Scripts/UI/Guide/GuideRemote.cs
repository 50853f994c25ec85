/// <summary>
/// Declares a public empty interface with no members to implement.
/// </summary>
public interface GuideRemote {
}
