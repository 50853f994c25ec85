/*
 * Hands BaseController the RankView window type with its show and close event names, then sets a
 * plain BaseModel.
 */
using UnityEngine;

/// <summary>
/// 排行榜视图
/// </summary>
public class RankViewController : BaseController
{

    public RankViewController()
        : base(
            typeof(RankView), GlobalEventName.ShowRankView, GlobalEventName.CloseRankView)
    {
        SetModel<BaseModel>();
        return;
    }

   
}
