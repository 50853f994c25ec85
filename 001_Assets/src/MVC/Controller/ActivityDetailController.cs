/*
 * Binds ActivityDetailView to its show and close global events, without a model.
 */
using UnityEngine;

public class ActivityDetailController : BaseController
{
    public ActivityDetailController()
        : base(typeof(ActivityDetailView), GlobalEventName.ShowActivityDetailView, GlobalEventName.CloseActivityDetailView)
    {
    }
}
