/*
 * Lays out the active children that carry a BaseScrollPrefabView in a horizontal row centred on
 * one current item, and scales the other items down. Refresh rebuilds the item list from the
 * hierarchy, and drags or clicks can only change the selection after it has run. Every change of
 * Current goes through the setter, which lays the row out again and then calls OnSelect on that
 * item's view. A drag longer than dragDistance moves one item and wraps at either end; a click
 * selects the item under the pointer.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 角色、宠物界面的滚动选择：子物体（列表条目）横排，当前项居中放大；
/// 左右拖动换到下一项 / 上一项（首尾相接），点中某项就选它。当前项改变时调用其条目的 OnSelect
/// </summary>
public class UI_Control_ScrollFlow : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerClickHandler
{
    public float spacing = 300f;
    public float sideScale = 0.7f;
    /// <summary>
    /// 拖动超过这个距离才换项
    /// </summary>
    public float dragDistance = 50f;

    private List<UI_Control_ScrollFlow_Item> items = new List<UI_Control_ScrollFlow_Item>();
    private UI_Control_ScrollFlow_Item current;
    private Vector2 dragStart;

    public List<UI_Control_ScrollFlow_Item> Items
    {
        get { return items; }
    }

    public UI_Control_ScrollFlow_Item Current
    {
        get { return current; }
        set
        {
            current = value;
            Layout();
            if (current != null && current._heroPrefab != null)
            {
                current._heroPrefab.OnSelect();
            }
        }
    }

    /// <summary>
    /// 重新收集显示着的条目，第 index 项为当前项
    /// </summary>
    public void Refresh(int index)
    {
        items.Clear();
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            BaseScrollPrefabView prefabView = child.GetComponent<BaseScrollPrefabView>();
            // Inactive children and children without a BaseScrollPrefabView are not collected, so
            // Layout never positions or scales them.
            if (prefabView == null || !child.gameObject.activeSelf)
            {
                continue;
            }
            UI_Control_ScrollFlow_Item item = child.GetComponent<UI_Control_ScrollFlow_Item>();
            if (item == null)
            {
                // The item component is added on demand, so a child only needs the view component.
                item = child.gameObject.AddComponent<UI_Control_ScrollFlow_Item>();
            }
            item._heroPrefab = prefabView;
            items.Add(item);
        }
        if (items.Count == 0)
        {
            // With no items the field is cleared directly, which skips both Layout and OnSelect.
            current = null;
            return;
        }
        // An out-of-range index is clamped: with 3 items, 7 selects the last item and -1 selects
        // the first.
        Current = items[Mathf.Clamp(index, 0, items.Count - 1)];
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        dragStart = eventData.position;
    }

    public void OnDrag(PointerEventData eventData)
    {
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        float dx = eventData.position.x - dragStart.x;
        if (items.Count == 0 || Mathf.Abs(dx) < dragDistance)
        {
            return;
        }
        int step = dx < 0 ? 1 : -1;
        // Adding Count before the modulo keeps the index non-negative. With current at 0 of 3, a
        // drag to the right gives (0-1+3)%3 = 2, the last item.
        int index = (items.IndexOf(current) + step + items.Count) % items.Count;
        Current = items[index];
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        GameObject clicked = eventData.rawPointerPress;
        if (clicked == null)
        {
            return;
        }
        UI_Control_ScrollFlow_Item item = clicked.GetComponentInParent<UI_Control_ScrollFlow_Item>();
        if (item != null && item != current && items.Contains(item))
        {
            Current = item;
        }
    }

    private void Layout()
    {
        int center = items.IndexOf(current);
        for (int i = 0; i < items.Count; i++)
        {
            Transform t = items[i].transform;
            // Positions are relative to the current item: with spacing 300 and center 1, item 0
            // sits at x -300 and item 2 at x 300.
            t.localPosition = new Vector3((i - center) * spacing, 0f, 0f);
            t.localScale = i == center ? Vector3.one : Vector3.one * sideScale;
        }
    }
}
