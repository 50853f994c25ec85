/// <summary>
/// Contract with a single call that sets up the account manager.
/// </summary>
interface AccountManagerRemote {
    void InitAccountManager();
}
