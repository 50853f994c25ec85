/// <summary>
/// Contract for starting a login and for handling a parsed LoginProxy result.
/// </summary>
interface NetWorkProxyRemote {
    void Login();
    void ParaseOk(LoginProxy login);
}
