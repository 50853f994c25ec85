/// <summary>
/// Empty interface; implementers need not provide any members for it.
/// </summary>
interface FantasyControllerRemote {
}
