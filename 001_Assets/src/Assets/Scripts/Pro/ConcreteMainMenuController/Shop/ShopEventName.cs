/// <summary>
/// Shop event keys, UpdateTile (0) through CheckBuyGiftBag (3).
/// </summary>
public enum ShopEventName
{
    UpdateTile,
    CheckBuyItem,
    CheckRecharge,
    CheckBuyGiftBag
}
