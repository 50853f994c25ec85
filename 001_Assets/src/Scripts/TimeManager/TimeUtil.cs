using System;
using System.Globalization;

/// <summary>
/// Dates as the game keeps them: "yyyy/MM/dd" for a day, "yyyy/MM/dd HH:mm:ss" for a moment.
/// </summary>
public class TimeUtil
{
    private const string DateFormat = "yyyy/MM/dd";
    private const string DateTimeFormat = "yyyy/MM/dd HH:mm:ss";

    public static DateTime GetNow()
    {
        return DateTime.Now;
    }

    public static string GetNowDate()
    {
        return DateTime.Now.ToString(DateFormat, CultureInfo.InvariantCulture);
    }

    public static string GetNowDateTime()
    {
        return DateTime.Now.ToString(DateTimeFormat, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Reads a date written as "2016/01/25" (or "2016/1/25", with or without a time).
    /// </summary>
    public static DateTime ParaseDate(string date)
    {
        return DateTime.Parse(date, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The server's date: the day the server last told the player (kept when offline).
    /// </summary>
    public static DateTime ParaseServderDate()
    {
        return ParaseDate(DKSocialPlayer.PlayerSelf.GetServerDate());
    }
}
