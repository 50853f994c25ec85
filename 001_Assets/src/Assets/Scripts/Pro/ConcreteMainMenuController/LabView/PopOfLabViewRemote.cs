/// <summary>
/// Contract with one parameterless PopSkillDesc operation.
/// </summary>
interface PopOfLabViewRemote {
    void PopSkillDesc();
}
