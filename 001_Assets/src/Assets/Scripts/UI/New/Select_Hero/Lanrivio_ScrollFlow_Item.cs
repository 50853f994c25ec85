using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 选英雄 / 选宠物横排里的一个图标，点击后成为当前选中
/// </summary>
public class Lanrivio_ScrollFlow_Item : MonoBehaviour, IPointerClickHandler
{
    /// <summary>
    /// 英雄 id 或宠物 id
    /// </summary>
    public int itemId;

    /// <summary>
    /// 在横排里的先后
    /// </summary>
    public int order;

    /// <summary>
    /// 1 = 英雄，2 = 宠物
    /// </summary>
    public int type;

    public void OnPointerClick(PointerEventData eventData)
    {
        Lanrivio_ScrollFlow flow = transform.parent == null ? null : transform.parent.GetComponent<Lanrivio_ScrollFlow>();
        if (flow != null)
        {
            flow.Select(this);
        }
    }
}
