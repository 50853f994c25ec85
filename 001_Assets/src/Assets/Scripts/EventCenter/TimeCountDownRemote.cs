/// <summary>
/// Contract with a single method that hands a TimeCountDown.TimeCountEvent to the implementer.
/// </summary>
interface TimeCountDownRemote {
    void AddTimeCountEvent(TimeCountDown.TimeCountEvent aEvent);
}
