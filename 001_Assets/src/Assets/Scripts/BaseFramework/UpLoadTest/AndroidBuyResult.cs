/// <summary>
/// A finished purchase through the Android billing, as UploadProxy.DoUploadAndroidBuyResult reports it (/user.buyWare).
/// </summary>
public class AndroidBuyResult
{
    /// <summary>The billing code of what was bought (SMSConstants, e.g. "4002004").</summary>
    public string smsconstantid;

    /// <summary>The billing platform that took the payment.</summary>
    public int smstype;

    /// <summary>The price paid, in fen.</summary>
    public int priceFen;
}
