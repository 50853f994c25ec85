/// <summary>
/// The date the game server gave at login.
/// </summary>
public static class NetTime
{
	/// <summary>The day of the month of the server's date, or -1 when the server has given no date (no network).</summary>
	public static int GetNetTimeDay()
	{
		string serverDate = DKSocialPlayer.PlayerSelf.Date;
		if (string.IsNullOrEmpty(serverDate))
		{
			return -1;
		}
		return TimeUtil.ParaseDate(serverDate).Day;
	}
}
