/// <summary>
/// Empty interface; it declares no members for implementers to provide.
/// </summary>
interface HeroPrefabRemote {
}
