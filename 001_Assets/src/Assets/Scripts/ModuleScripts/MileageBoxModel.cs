/*
 * Holds the mileage box state as plain ints: distance toward the current target, level index,
 * ready status and an on/off flag. MileageBoxController changes these values and saves them.
 * InitModelData seeds defaults on first launch, then loads all four values from
 * EncryptedPlayerPrefs.
 */
using UnityEngine;

public class MileageBoxModel : BaseModel
{
    public MileageBoxModel()
        : base(typeof(MileageBoxModel))
    { }

    public int NowMileageDistance
    {
        get;
        set;
    }

    public int NowMileageLevel
    {
        get;
        set;
    }

    public int IsMileage
    {
        get;
        set;
    }

    public int NowMileageStatue
    {
        get;
        set;
    }

    public override void InitModelData()
    {
        base.InitModelData();
        // The FirstMileage flag means seeding happens only once, so later launches keep their
        // saved progress.
        if (EncryptedPlayerPrefs.GetInt("FirstMileage", 0) == 0)
        {
            InitBaseDate();
            EncryptedPlayerPrefs.SetInt("FirstMileage", 1);
        }
        NowMileageDistance = EncryptedPlayerPrefs.GetInt("xyy2_Mileage_Headxyy2_Mileage_NowMileageDistance", 0);
        NowMileageLevel = EncryptedPlayerPrefs.GetInt("xyy2_Mileage_Headxyy2_Mileage_NowMileageLevel", 0);
        NowMileageStatue = EncryptedPlayerPrefs.GetInt("xyy2_Mileage_Headxyy2_Mileage_NowMileageStatue", 0);
        IsMileage = EncryptedPlayerPrefs.GetInt("xyy2_Mileage_Headxyy2_Mileage_IsMileage", 0);
    }

    private void InitBaseDate()
    {
        EncryptedPlayerPrefs.SetInt("xyy2_Mileage_Headxyy2_Mileage_NowMileageDistance", 0);
        EncryptedPlayerPrefs.SetInt("xyy2_Mileage_Headxyy2_Mileage_NowMileageLevel", 0);
        EncryptedPlayerPrefs.SetInt("xyy2_Mileage_Headxyy2_Mileage_NowMileageStatue", 0);
        // A new install starts with the feature enabled (1), while the other three values start at
        // 0.
        EncryptedPlayerPrefs.SetInt("xyy2_Mileage_Headxyy2_Mileage_IsMileage", 1);
    }
}
