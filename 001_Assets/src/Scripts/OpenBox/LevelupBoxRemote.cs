/// <summary>
/// Declares an empty interface; it requires nothing of implementers.
/// </summary>
interface LevelupBoxRemote {
}
