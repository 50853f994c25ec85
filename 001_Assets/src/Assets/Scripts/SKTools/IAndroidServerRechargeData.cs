using System.Collections;

/// <summary>
/// Takes the recharge and gift bag offers that the server sends (user.chargeinfover) into the recharge models.
/// </summary>
public interface IAndroidServerRechargeData
{
    /// <summary>Copies the server's offers (ExpandDKRecharge.bagList / normalList) over the local models.</summary>
    IEnumerator PrepareCopyRechargeData();

    /// <summary>No offers from the server: the local models stay as they are.</summary>
    IEnumerator NoCopyData();
}
