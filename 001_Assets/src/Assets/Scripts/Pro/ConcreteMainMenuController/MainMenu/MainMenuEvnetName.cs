/// <summary>
/// Event name keys for the main menu; UpdateMode is the only member and has value 0.
/// </summary>
public enum MainMenuEvnetName
{
    UpdateMode,
}
