/// <summary>
/// Player info event keys, ChangeNickName (0) through UpdateHeadImage (10).
/// </summary>
public enum PlayerInfoEventName
{
    ChangeNickName,
    UpdateNickName,
    ChangeLevel,
    UpdateLevel,
    AddLevel,
    ChangeOldData,
    UpdateOldStr,
    ChangeHeadImage,
    ChangeWeekTopScore,
    UpdateWeekTopScore,
    UpdateHeadImage,
}
