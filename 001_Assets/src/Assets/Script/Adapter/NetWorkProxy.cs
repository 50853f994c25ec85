/*
 * Scene object that exposes itself through the static instance on Awake. On Start, it fires the
 * login plus the recharge, rule and event-ranking requests through one LoginProxy; ParaseOk
 * records that the login reply was parsed.
 */
using UnityEngine;

public class NetWorkProxy : MonoBehaviour, NetWorkProxyRemote {
    public static NetWorkProxy instance = null;

    public bool paraseData;
    public bool ParaseData {
        get { return paraseData; }
    }

    private void Awake() {
        instance = this;
    }

    // Use this for initialization
    void Start() {
        Login();
    }

    // Update is called once per frame
    void Update() {
    }

    public void Login() {
        LoginProxyRemote loginP = LoginProxy.GetInstance();
        loginP.DoLogin();
        loginP.RequestAndroidRecharge();
        loginP.RequestAndroidRules();
        loginP.RequestHuodongRank();
    }

    public void ParaseOk(LoginProxy login) {
        paraseData = true;
    }
}
