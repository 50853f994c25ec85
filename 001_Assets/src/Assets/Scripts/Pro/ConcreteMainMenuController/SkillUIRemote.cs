/*
 * Contract for a skill UI that takes a DKUpgradeGameSkill model and refreshes.
 */
using DKPro;

interface SkillUIRemote {
    void UpdateUI();
    void SetModel(DKUpgradeGameSkill model);
}
