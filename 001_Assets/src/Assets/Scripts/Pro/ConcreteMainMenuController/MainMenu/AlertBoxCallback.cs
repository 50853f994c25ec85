/// <summary>
/// 提示框按钮回调：result 是按下的按钮序号，args 是 MessageBoxInfo.args
/// </summary>
public delegate void AlertBoxCallback(int result, object[] args);
