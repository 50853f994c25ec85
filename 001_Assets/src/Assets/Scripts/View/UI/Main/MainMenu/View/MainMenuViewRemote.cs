/// <summary>
/// Contract that maps a PhotoInfoUI.HeadImageEnum value to a prefab path string.
/// </summary>
interface MainMenuViewRemote {
    string GetPhotoPrefabPath(PhotoInfoUI.HeadImageEnum head);
}
