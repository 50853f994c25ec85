/// <summary>
/// Loading contract that adds modules of any BaseController type with a parameterless constructor,
/// reports three data-safety checks, and inherits IAndroidServerRechargeData.
/// </summary>
interface LoadingControllerRemote : IAndroidServerRechargeData {
    void AddModule<T>() where T : BaseController, new();
    bool IsRechargeBagDataSafe();
    bool IsRechargeNormalDataSafe();
    bool IsMainDataSafe();
}
