/// <summary>
/// Contract with one parameterless DoResetSomeFlags operation.
/// </summary>
interface UpdateSessionDataRemote {
    void DoResetSomeFlags();
}
