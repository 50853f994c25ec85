/// <summary>
/// Empty interface that declares no members for any implementing class.
/// </summary>
interface GameSettingViewRemote {
}
