/*
 * Syncs the children of parent[index] to the list stored for that index. UpdateList clones child 0
 * until there are enough children, fills and shows one child per element in order, and hides the
 * rest instead of destroying them. Awake, OnEnable and Start forward to the InitWindowOn hooks, so
 * subclasses override those instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 带列表的界面。parent[i] 下放第 i 个列表的条目（挂 BaseScrollPrefabView），
/// 第一个子物体是条目的模板，条目不够时复制它。
/// SetViewList 给列表数据，UpdateList 按数据刷新条目
/// </summary>
public class BaseScrollView : BaseView
{
    public Transform[] parent;

    private Dictionary<int, IList> viewLists = new Dictionary<int, IList>();

    protected override void Awake()
    {
        base.Awake();
        InitWindowOnAwake();
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        InitWindowOnEnable();
    }

    protected override void Start()
    {
        base.Start();
        InitWindowOnStart();
    }

    public virtual void InitWindowOnAwake()
    {
    }

    public virtual void InitWindowOnEnable()
    {
    }

    public virtual void InitWindowOnStart()
    {
    }

    public void SetViewList<T>(int index, List<T> list)
    {
        if (viewLists == null)
        {
            viewLists = new Dictionary<int, IList>();
        }
        // Replaces any list already at this index and keeps it by reference, so later edits to it
        // appear at the next UpdateList.
        viewLists[index] = list;
    }

    /// <summary>
    /// T is not used; this only forwards to UpdateList(int).
    /// </summary>
    public void UpdateList<T>(int index)
    {
        UpdateList(index);
    }

    public void UpdateList(int index)
    {
        IList list = null;
        if (viewLists != null)
        {
            viewLists.TryGetValue(index, out list);
        }
        Transform root = parent[index];
        // No list for the index counts as empty, which hides every child.
        int count = list == null ? 0 : list.Count;
        if (count > 0 && root.childCount == 0)
        {
            Debug.LogError(name + " list " + index + " has no item template");
            return;
        }
        // 先复制够条目（从还没填数据的模板复制），再逐个填数据
        for (int i = root.childCount; i < count; i++)
        {
            Transform copy = (Transform)Instantiate(root.GetChild(0));
            copy.SetParent(root);
            // SetParent without false keeps world scale, so the local scale is reset to one.
            copy.localScale = Vector3.one;
        }
        for (int i = 0; i < count; i++)
        {
            Transform item = root.GetChild(i);
            item.gameObject.SetActive(true);
            // Every child up to count needs a BaseScrollPrefabView, or the next line throws on
            // null.
            BaseScrollPrefabView prefabView = item.GetComponent<BaseScrollPrefabView>();
            prefabView.SetModel(list[i]);
            prefabView.UpdateUI();
        }
        // Example: 5 children and 3 elements fill children 0 to 2 and hide 3 and 4; 2 children and
        // 4 elements first clone two more.
        for (int i = count; i < root.childCount; i++)
        {
            root.GetChild(i).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 隐藏第 index 个列表的全部条目
    /// </summary>
    public void HideAll(int index)
    {
        Transform root = parent[index];
        for (int i = 0; i < root.childCount; i++)
        {
            root.GetChild(i).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 去掉第 index 个列表所有条目的选中背景
    /// </summary>
    public void HideAllBG(int index)
    {
        Transform root = parent[index];
        for (int i = 0; i < root.childCount; i++)
        {
            BaseScrollPrefabView prefabView = root.GetChild(i).GetComponent<BaseScrollPrefabView>();
            if (prefabView != null)
            {
                prefabView.DoCloseOther();
            }
        }
    }
}
