// Stand-in for the game's HTTP server: one player account as the server keeps it (in memory only).
using System.Collections.Generic;

internal class ServerPlayer
{
    public int Id;
    public string DeviceId;
    public string Channel;
    public string AccountType;
    public string RegistDate;

    public string Name = string.Empty;
    /// <summary>Head image ("ui"); null until the client uploads one.</summary>
    public string Icon;
    /// <summary>Chosen clothes ("q"); null until the client uploads a score with it.</summary>
    public string Clothes;
    /// <summary>Player level ("j"); 0 until the client uploads one.</summary>
    public int Level;
    public string Telephone;

    public int WeekScore;
    public int HistoryScore;
    /// <summary>Rank group (RankGroupEnum on the client: 1 = first newcomer group).</summary>
    public int Group = 1;
    /// <summary>The rank week ("yyyy-Www") whose award the player has taken; null when none.</summary>
    public string RankRewardWeek;
    /// <summary>The day ("yyyy/MM/dd") the friend-gift allowance below was handed out.</summary>
    public string GiftDay;
    /// <summary>Friend gifts this player may still send today ("fgl"): gift id -> count.</summary>
    public readonly Dictionary<int, int> GiftStock = new Dictionary<int, int>();

    public readonly HashSet<int> Friends = new HashSet<int>();
    /// <summary>Gifts friends sent to this player and it has not yet confirmed: sender id -> gift id.</summary>
    public readonly Dictionary<int, string> GiftsFrom = new Dictionary<int, string>();
    public readonly HashSet<string> UsedCDKeys = new HashSet<string>();
    public readonly List<string> BuyRecords = new List<string>();
    public readonly List<string> LotteryDraws = new List<string>();
}
