/// <summary>
/// Empty interface; implementing it requires no members at all.
/// </summary>
interface HeroRebornViewRemote {
}
