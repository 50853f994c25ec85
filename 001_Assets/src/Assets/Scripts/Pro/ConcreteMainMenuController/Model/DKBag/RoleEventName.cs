/// <summary>
/// Role event keys counted from ShowMoney (0) to CheckTryPlayButton (13), so inserting a member
/// shifts every later integer value.
/// </summary>
public enum RoleEventName
{
    ShowMoney,
    ChangeHero,
    ChangePet,
    ChangeClothesIcon,
    SetNowSelectHero,
    ChangeClothesUnlockInfo,
    UnlockClothes,
    SetModelNowClothesId,
    SetNowSelectPet,
    ChangePetUnlockInfo,
    UnlockPet,
    CloseHeroPrefabOther,
    CloseHero,
    CheckTryPlayButton
}
