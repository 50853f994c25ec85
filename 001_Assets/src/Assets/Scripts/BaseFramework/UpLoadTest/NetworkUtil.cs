using UnityEngine;

public class NetworkUtil
{
    /// <summary>
    /// Whether the device has a network (mobile data or local network) to load from.
    /// </summary>
    public static bool CheckNetworkAvailable()
    {
        return Application.internetReachability != NetworkReachability.NotReachable;
    }
}
