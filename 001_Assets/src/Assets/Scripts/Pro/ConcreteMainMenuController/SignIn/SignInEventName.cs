/// <summary>
/// Sign-in event keys, SaveSignInPrize (0) through ChanageTodayPrefabInfo (4).
/// </summary>
public enum SignInEventName
{
    SaveSignInPrize,
    ChangeTodaySignIn,
    ChangeIsFirstSeven,
    ChangeSignInDays,
    ChanageTodayPrefabInfo,
}
