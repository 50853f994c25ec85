/// <summary>
/// Price priorities are other 100, star 200 and diamond 300, so diamond compares greatest.
/// </summary>
enum PriceModelPriority
{
    other = 100,
    star = 200,
    diamond = 300
}
