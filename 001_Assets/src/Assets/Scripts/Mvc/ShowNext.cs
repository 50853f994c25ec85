/// <summary>
/// 界面关闭后接着要做的事（BaseView.shownext）
/// </summary>
public delegate void ShowNext();
