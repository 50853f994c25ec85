/// <summary>
/// Two price modes pinned to 100 and 200, so reordering the members leaves their values unchanged.
/// </summary>
enum OneKeyPriceModel
{
    stepbystep = 100,
    onekey = 200,
}
