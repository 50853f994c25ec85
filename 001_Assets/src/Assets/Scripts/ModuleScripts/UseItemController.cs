/*
 * Holds the item table from UseItemModel and refreshes localCount from GameSession on the items it
 * hands out. localCount is current at the call and can drift afterwards. The same list and the
 * same objects go to every caller.
 */
using System.Collections.Generic;
using DKPro;
using UnityEngine;

/// <summary>
/// 道具：数量就是存档里的物品数量（GameSession），取道具时把数量写进 localCount
/// </summary>
public class UseItemController : BaseController
{
    private List<DKUseItem> list = new List<DKUseItem>();

    public UseItemController()
    {
        SetModel<UseItemModel>();
        list = baseModel.GetList<DKUseItem>();
    }

    public List<DKUseItem> getList()
    {
        for (int i = 0; i < list.Count; i++)
        {
            list[i].localCount = GameSession.GetItemCount(list[i].id);
        }
        return list;
    }

    public DKUseItem getUseItemById(int id)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id == id)
            {
                list[i].localCount = GameSession.GetItemCount(id);
                return list[i];
            }
        }
        // An unknown id is logged and gives null, so callers need a null check.
        Debug.LogError("can not find DKUseItem where id = " + id);
        return null;
    }

    public int getUseItemCountById(int id)
    {
        return GameSession.GetItemCount(id);
    }

    /// <summary>
    /// 用光该道具（碎片不足、用宝石补足解锁之后）
    /// </summary>
    public void saveUseItemCountToZero(int id)
    {
        int count = GameSession.GetItemCount(id);
        // A count of zero or less consumes nothing.
        if (count > 0)
        {
            GameSession.ConsumeItemCount(new SaveItemCount(id, count));
        }
    }
}
