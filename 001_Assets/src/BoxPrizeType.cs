/// <summary>
/// Lists the prize kinds none, Diamand, Fragment, Star and Item, with implicit values 0 to 4.
/// </summary>
public enum BoxPrizeType
{
    none,
    Diamand,
    Fragment,
    Star,
    Item,
}
