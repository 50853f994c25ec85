/*
 * Binds ActivityView to its show and close events with ActivityModel, and marks an activity's
 * prize claimed under the prefs key ActivityModel reads.
 */
using UnityEngine;

public class ActivityController : BaseController
{
    public ActivityController()
        : base(typeof(ActivityView), GlobalEventName.ShowActivityView, GlobalEventName.CloseActivityView)
    {
        this.SetModel<ActivityModel>();
    }

    public void SetPrizeHaveGet(int id)
    {
        EncryptedPlayerPrefs.SetInt("xyy2_Activity_Headxyy2_Activity_IsGetPrize" + id, 1);
    }
}
