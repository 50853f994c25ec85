/*
 * Lays out its child items in one horizontal row centered on the selected item. Refresh collects
 * the child Lanrivio_ScrollFlow_Item components sorted by order and picks the item whose itemId
 * matches, or else the first. Layout places items spacing apart from the center and shrinks all
 * but the center by sideScale. Select, reached from an item's click, recenters the row and stores
 * the choice in GameSession as a temporary clothes id or pet id.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 选英雄 / 选宠物的横排：当前选中的图标居中放大，其余按先后排在两边。
/// 点中一个图标时把它设为临时选中的英雄（其默认服装）或宠物
/// </summary>
public class Lanrivio_ScrollFlow : MonoBehaviour
{
    public float spacing = 170f;
    public float sideScale = 0.7f;

    private List<Lanrivio_ScrollFlow_Item> items = new List<Lanrivio_ScrollFlow_Item>();
    private Lanrivio_ScrollFlow_Item current;

    /// <summary>
    /// 重新收集图标，并把 itemId 为 selectId 的放到中间
    /// </summary>
    public void Refresh(int selectId)
    {
        items.Clear();
        for (int i = 0; i < transform.childCount; i++)
        {
            Lanrivio_ScrollFlow_Item item = transform.GetChild(i).GetComponent<Lanrivio_ScrollFlow_Item>();
            if (item != null)
            {
                items.Add(item);
            }
        }
        // List.Sort is not stable, so items with equal order may end up in either order.
        items.Sort((a, b) => a.order.CompareTo(b.order));
        current = items.Count > 0 ? items[0] : null;
        for (int i = 0; i < items.Count; i++)
        {
            if (items[i].itemId == selectId)
            {
                current = items[i];
                break;
            }
        }
        Layout();
    }

    public void Select(Lanrivio_ScrollFlow_Item item)
    {
        if (item == current || !items.Contains(item))
        {
            return;
        }
        current = item;
        Layout();
        // Only type 1 is taken as a hero; any other type is stored as a pet id.
        if (item.type == 1)
        {
            GameSession.TempSelectClothesId = HeroLoader.GetDefaultClothesIdByHeroId(item.itemId);
        }
        else
        {
            GameSession.TempSelectPetId = item.itemId;
        }
    }

    private void Layout()
    {
        // With no items, center is -1 and the loop below does nothing.
        int center = items.IndexOf(current);
        for (int i = 0; i < items.Count; i++)
        {
            Transform t = items[i].transform;
            // Example: with spacing 170 and the center at index 2, index 0 sits at x = -340 and
            // index 3 at x = 170.
            t.localPosition = new Vector3((i - center) * spacing, 0f, 0f);
            t.localScale = i == center ? Vector3.one : Vector3.one * sideScale;
        }
    }
}
