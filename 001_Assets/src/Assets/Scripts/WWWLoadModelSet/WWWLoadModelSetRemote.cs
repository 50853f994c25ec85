/// <summary>
/// Contract for a collection of WWWLoadModel tasks: add, remove by URL or task, remove all, force
/// the next one, and check whether all are finished.
/// </summary>
interface WWWLoadModelSetRemote {
    void AddWWWLoadModel(WWWLoadModel task);
    void ForceNextModel();
    bool IsAllTaskFinish();
    void RemoveAllWWWLoadModel();
    void RemoveWWWLoadModel(string url);
    void RemoveWWWLoadModel(WWWLoadModel task);
}

/// <summary>
/// Status values for the set: NONE is pinned to 0 and the others follow as 1, 2 and 3.
/// </summary>
enum WWWLoadModelSetStatusEnum {
    WWWLoadModelSetStatus_NONE = 0,
    WWWLoadModelSetStatus_ForceLoadNext,
    WWWLoadModelSetStatus_NotLoading,
    WWWLoadModelSetStatus_Loading
}
