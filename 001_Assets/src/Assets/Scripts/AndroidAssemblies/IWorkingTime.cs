/// <summary>
/// Something that works only in a time window (a pop/gift rule from the server).
/// </summary>
public interface IWorkingTime
{
    /// <summary>
    /// Whether it works at the given time (DateTime.ToBinary value), or now when the value is negative.
    /// </summary>
    bool IsWorking(long nowdateLong = -1);

    /// <summary>
    /// Whether the time of day now lies between timebegin and timeend ("HH:mm:ss").
    /// </summary>
    bool IsInTime(string timebegin, string timeend);
}
