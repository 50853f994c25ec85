/*
 * Each item keeps one untyped model set by its list and selects itself on click through DoClick.
 * DoClick tells every other active sibling item to drop its selection via DoCloseOther; an
 * override that skips base.DoClick leaves the siblings selected. GetModel casts directly, so
 * asking for the wrong type throws InvalidCastException.
 */
using UnityEngine;

/// <summary>
/// BaseScrollView 列表里的一个条目：持有一条数据，点击时选中自己、取消同一列表里其它条目的选中
/// </summary>
public class BaseScrollPrefabView : MonoBehaviour
{
    private object model;

    protected virtual void Start()
    {
        EventTriggerListener.Get(gameObject).onClick += OnClickItem;
    }

    private void OnClickItem(GameObject go)
    {
        DoClick();
    }

    /// <summary>
    /// 由 BaseScrollView.UpdateList 放入本条目的数据
    /// </summary>
    public void SetModel(object model)
    {
        this.model = model;
    }

    public T GetModel<T>()
    {
        return (T)model;
    }

    /// <summary>
    /// 按数据刷新显示，子类重写
    /// </summary>
    public virtual void UpdateUI()
    {
    }

    public virtual void DoClick()
    {
        Transform root = transform.parent;
        // An item with no parent clears nothing.
        if (root == null)
        {
            return;
        }
        for (int i = 0; i < root.childCount; i++)
        {
            BaseScrollPrefabView other = root.GetChild(i).GetComponent<BaseScrollPrefabView>();
            // Inactive siblings and children without this component are skipped.
            if (other != null && other != this && other.gameObject.activeSelf)
            {
                other.DoCloseOther();
            }
        }
    }

    /// <summary>
    /// 同一列表里别的条目被选中时调用，子类在这里去掉自己的选中状态
    /// </summary>
    public virtual void DoCloseOther()
    {
    }

    /// <summary>
    /// 成为当前条目（滚动居中）时调用
    /// </summary>
    public virtual void OnSelect()
    {
    }

    public virtual void DoSthByIndex()
    {
    }
}
