/*
 * Runs a chain of distance milestones. Distance from each run is added toward the current level's
 * target in disRule. When a level's target is reached, that level's box is flagged as ready.
 * Opening the box moves to the next level, or turns the feature off once the last level is done.
 * Every change to the shared MileageBoxModel is written at once to EncryptedPlayerPrefs, under the
 * same keys the model reads at startup. The expected order is AddNowMileageDistance, then
 * OpenBoxFinish once the status is 1. ResetMileageBox restarts the chain only after IsMileage has
 * been cleared.
 */
using UnityEngine;

public class MileageBoxController : BaseController
{
    /// <summary>
    /// Distance target for each level, indexed by NowMileageLevel; with ten entries, the valid
    /// levels are 0 to 9.
    /// </summary>
    public int[] disRule = new int[] { 2940, 5950, 5950, 8960, 8960, 11970, 11970, 11970, 11970, 11970 };

    public MileageBoxController()
        : base(typeof(MileageBoxView), GlobalEventName.ShowMileageBoxView, GlobalEventName.CloseMileageBoxView)
    {
        SetModel<MileageBoxModel>();
    }

    public void AddNowMileageDistance(int dis)
    {
        MileageBoxModel temp = GetModel<MileageBoxModel>();
        // A level past the end of the table is finished, so nothing is added and disRule is never
        // indexed out of range.
        if (temp.NowMileageLevel > disRule.Length - 1)
        {
            return;
        }
        temp.NowMileageDistance += dis;
        EncryptedPlayerPrefs.SetInt("xyy2_Mileage_Headxyy2_Mileage_NowMileageDistance", temp.NowMileageDistance);

        // Example: at level 0 with 2900 stored, adding 50 gives 2950 ≥ 2940, so the status becomes
        // 1. The distance is not capped, so any excess stays until OpenBoxFinish sets it to zero.
        if (temp.NowMileageDistance >= disRule[temp.NowMileageLevel]) CheckNowMileageIsFinsh();
    }

    public int GetNowLevelRule()
    {
        MileageBoxModel temp = GetModel<MileageBoxModel>();
        // Returns 0 once all levels are done.
        if (temp.NowMileageLevel >= disRule.Length)
        {
            return 0;
        }
        return disRule[temp.NowMileageLevel];
    }

    public void CheckNowMileageIsFinsh()
    {
        // Marks the current box as ready to open (status 1) without checking distance;
        // AddNowMileageDistance does that check before calling here.
        GetModel<MileageBoxModel>().NowMileageStatue = 1;
        EncryptedPlayerPrefs.SetInt("xyy2_Mileage_Headxyy2_Mileage_NowMileageStatue", GetModel<MileageBoxModel>().NowMileageStatue);
    }

    public void OpenBoxFinish()
    {
        MileageBoxModel temp = GetModel<MileageBoxModel>();
        // Opening a box when already past the last level turns the feature off instead of
        // advancing.
        if (temp.NowMileageLevel >= disRule.Length)
        {
            temp.IsMileage = 0;
            EncryptedPlayerPrefs.SetInt("xyy2_Mileage_Headxyy2_Mileage_IsMileage", 0);
            return;
        }
        // Progress toward the next level starts from zero, so distance beyond the reached target
        // is dropped.
        temp.NowMileageDistance = 0;
        EncryptedPlayerPrefs.SetInt("xyy2_Mileage_Headxyy2_Mileage_NowMileageDistance", 0);
        // Level 9 advances to 10 here, and the next call then takes the branch above and sets
        // IsMileage to 0.
        temp.NowMileageLevel ++;
        EncryptedPlayerPrefs.SetInt("xyy2_Mileage_Headxyy2_Mileage_NowMileageLevel", temp.NowMileageLevel);
        temp.NowMileageStatue = 0;
        EncryptedPlayerPrefs.SetInt("xyy2_Mileage_Headxyy2_Mileage_NowMileageStatue", 0);
    }

    public void ResetMileageBox()
    {
        MileageBoxModel temp = GetModel<MileageBoxModel>();
        // Only a chain that has been switched off is restarted; IsMileage itself is not set back
        // to 1 here.
        if (temp.IsMileage != 0) return;

        temp.NowMileageDistance = 0;
        EncryptedPlayerPrefs.SetInt("xyy2_Mileage_Headxyy2_Mileage_NowMileageDistance", 0);

        temp.NowMileageLevel = 0;
        EncryptedPlayerPrefs.SetInt("xyy2_Mileage_Headxyy2_Mileage_NowMileageLevel", temp.NowMileageLevel);

        temp.NowMileageStatue = 0;
        EncryptedPlayerPrefs.SetInt("xyy2_Mileage_Headxyy2_Mileage_NowMileageStatue", 0);
    }
}
