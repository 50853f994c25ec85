/// <summary>
/// Contract with one parameterless AutoLoad operation.
/// </summary>
interface OldPlayerSessionSetRemote {
    void AutoLoad();
}
