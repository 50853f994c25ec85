/// <summary>
/// Contract for four parameterless requests that a login proxy implementer must provide.
/// </summary>
interface LoginProxyRemote {
    void DoLogin();
    void RequestAndroidRules();
    void RequestAndroidRecharge();
    void RequestHuodongRank();
}
