/// <summary>
/// Declares an empty interface, with no methods or properties to implement.
/// </summary>
interface TasksBoxRemote {
}
