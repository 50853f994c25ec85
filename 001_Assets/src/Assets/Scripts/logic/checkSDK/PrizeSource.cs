/// <summary>
/// Prize source tags counted from None (0) to lingsuipian (26), with NoSDK pinned at 99. The
/// GameStart suffixes equal the buyDaoJu ids 5000002 to 5000005 in StaticResourceInfo.
/// </summary>
public enum PrizeSource
{
    None,
    UnlockHero,
    SignIn,
    Task,
    Store,
    Recharge,
    UnlockPet,
    OpenBox,
    JumpTask,
    Activity,
    RankReward,
    UnlockPhoto,
    UpdateNickName,
    FriendGift,
    GiftBag,
    RebornCost,

    NormalGame,
    GiftCode,
    UpGradeSkills,

    GameStart_5000002,
    GameStart_5000003,
    GameStart_5000004,
    GameStart_5000005,

    GameStart_BuyHaojiao,
    BuyStarBox,
    BuyDiamondBox,
    lingsuipian,
    NoSDK = 99,
}
