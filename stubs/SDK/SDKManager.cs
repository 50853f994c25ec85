// Stand-in for the Android billing SDK (SMS / carrier payment) that the game reaches through SDKManager.
// No payment service is available here, so every purchase answers unpaid: the failure callback the caller
// passes (if any) is called and the goods are never granted. Only a test may switch it to paid (TestPaid).
using System;

public class SDKManager : AndroidSDKManagerRemote
{
    public static readonly SDKManager instance = new SDKManager();

    /// <summary>Stand-in only: when a test sets this, purchases answer paid. Nothing in the game or host sets it.</summary>
    public static bool TestPaid;

    private SDKManager()
    {
    }

    public void BuyAndroidItem(string smsId, double price, Action success, Action failure = null)
    {
        if (TestPaid)
        {
            if (success != null)
            {
                success();
            }
            return;
        }
        if (failure != null)
        {
            failure();
        }
    }

    /// <summary>The "more games" page of the carrier store: there is no store here, so nothing opens.</summary>
    public void MoreGame()
    {
    }
}
