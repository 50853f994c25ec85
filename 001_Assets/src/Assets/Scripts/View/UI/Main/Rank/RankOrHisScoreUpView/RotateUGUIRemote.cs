/// <summary>
/// Contract to stop, start or permanently stop updating.
/// </summary>
interface RotateUGUIRemote {
    void StopUpdate();
    void StartUpdate();
    void StopForever();
}
