/// <summary>
/// Value-type bundle for a message box: button string, AlertBoxCallback, content, title and an
/// object array of extra args.
/// </summary>
public struct MessageBoxInfo
{
    public string btns;
    public AlertBoxCallback callback;
    public string content;

    public string title;


    public object[] args;
}
