/// <summary>
/// Declares an empty interface with no methods, properties or events.
/// </summary>
interface PopSendGiftRemote {
}
