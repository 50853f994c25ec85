/// <summary>
/// Task event keys; UpdateGrothTaskCount is the only member and has value 0.
/// </summary>
public enum TaskEventName {
    UpdateGrothTaskCount
}
