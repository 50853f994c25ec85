/// <summary>
/// Value-type data for an open-box message: an in-game flag, the SaveItemCount prize and two
/// strings.
/// </summary>
public struct openBoxMessage
{
    public bool bInGame;
    public SaveItemCount prize;
    public string desc;
    public string afterStr;
}
