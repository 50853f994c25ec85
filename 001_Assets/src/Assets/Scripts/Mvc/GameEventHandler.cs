/// <summary>
/// 事件回调：GlobalEvent（全局）和每个 BaseView 自己的 GameEvent 都用它
/// </summary>
public delegate void GameEventHandler(params object[] args);
