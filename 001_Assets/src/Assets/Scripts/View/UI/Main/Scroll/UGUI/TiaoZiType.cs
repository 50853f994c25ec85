/// <summary>
/// Kinds of TiaoZi: min (0), midum (1), max (2) and TiaoZiTypeScore (3).
/// </summary>
public enum TiaoZiType {
    min,
    midum,
    max,
    TiaoZiTypeScore
}
