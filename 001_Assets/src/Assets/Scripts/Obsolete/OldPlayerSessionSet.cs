/// <summary>
/// 读取已有的玩家会话：有保存的用户ID则用它登录，否则先注册本设备
/// </summary>
public class OldPlayerSessionSet : OldPlayerSessionSetRemote
{
    public void AutoLoad()
    {
        // AutoLoad does nothing beyond calling DoLogin on the login proxy.
        LoginProxy.GetInstance().DoLogin();
    }
}
