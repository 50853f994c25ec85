/*
 * Static helpers for Transforms: destroying every child, getting a component's RectTransform, and
 * setting a layer over a whole hierarchy.
 */
using UnityEngine;

/// <summary>
/// Transform 的扩展方法
/// </summary>
public static class ExpandTransform
{
    /// <summary>
    /// 销毁全部子物体
    /// </summary>
    public static void DestoryMyChildRen(Transform parent)
    {
        // Walks from the last child down to index 0.
        for (int i = parent.childCount - 1; i >= 0; i--)
        {
            Object.Destroy(parent.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// UI 物体的 RectTransform
    /// </summary>
    public static RectTransform rectTransform(this Component component)
    {
        return component.GetComponent<RectTransform>();
    }

    /// <summary>
    /// 把自己和全部子物体放到同一层
    /// </summary>
    public static void SetLayerToChildren(this Transform parent, int layer)
    {
        parent.gameObject.layer = layer;
        for (int i = 0; i < parent.childCount; i++)
        {
            // Recurses into each child, so every descendant at any depth gets the layer.
            parent.GetChild(i).SetLayerToChildren(layer);
        }
    }
}
