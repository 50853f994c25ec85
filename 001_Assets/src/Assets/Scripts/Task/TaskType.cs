public enum TaskType
{
    /// <summary>
    /// Tasks of type NONE are checked for completion like any type other than GAINPROGRESS.
    /// </summary>
    NONE = 0,
    /// <summary>
    /// 每日任务
    /// </summary>
    daily = 1,
    /// <summary>
    /// 只累计进度，不检查完成
    /// </summary>
    GAINPROGRESS = 2,
}
