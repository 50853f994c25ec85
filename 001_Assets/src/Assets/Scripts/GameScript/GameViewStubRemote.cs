/// <summary>
/// Contract with just an Open call and a Close call.
/// </summary>
interface GameViewStubRemote {
    void Open();
    void Close();
}
