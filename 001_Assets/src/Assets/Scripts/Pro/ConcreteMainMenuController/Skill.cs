/// <summary>
/// Contract for a reborn skill UI that is opened with a skill string and destroyed.
/// </summary>
interface RebornSkillUIRemote {
    void OpenMe(string skill);
    void DestoryMe();
}
