/*
 * Pools prefab instances under one parent. CreatePrefab first drops entries whose instance was
 * destroyed elsewhere. It reuses a free instance made from the same prefab object, or instantiates
 * and tracks a new one. FreePooling hides every tracked instance and marks it free for reuse.
 * FreePrefab destroys the instances and forgets them.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 预设池：生成的实例挂在parent下；回收后(FreePooling)实例隐藏，下次同一预设优先复用
/// </summary>
public class PrefabPoolable : PrefabPoolableRemote, lanrivio.PrefabPoolableRemote
{
    private class PoolItem
    {
        public GameObject prefab;
        public GameObject instance;
        public bool isFree;
    }

    private GameObject parent;
    private List<PoolItem> items = new List<PoolItem>();

    public PrefabPoolable(GameObject parent)
    {
        this.parent = parent;
    }

    public GameObject CreatePrefab(string prefabpath)
    {
        GameObject prefab = Resources.Load<GameObject>(prefabpath);
        if (prefab == null)
        {
            Debug.LogError("PrefabPoolable: no prefab at " + prefabpath);
            return null;
        }
        return CreatePrefab(prefab);
    }

    public GameObject CreatePrefab(GameObject prefab)
    {
        // A null parent puts instances at the scene root.
        Transform root = parent == null ? null : parent.transform;
        // 池外被销毁的实例不再管理
        items.RemoveAll(item => item.instance == null);
        for (int i = 0; i < items.Count; i++)
        {
            PoolItem item = items[i];
            // Matching is by prefab reference, so instances of different prefabs are never handed
            // out for each other.
            if (item.isFree && item.prefab == prefab)
            {
                item.isFree = false;
                item.instance.transform.SetParent(root, false);
                // 与新生成的一样：预设的根是隐藏的，复用的也隐藏，由调用者设好数据后再显示
                item.instance.SetActive(prefab.activeSelf);
                return item.instance;
            }
        }

        GameObject go = GameObject.Instantiate(prefab) as GameObject;
        // worldPositionStays is false, so the prefab's local position, rotation and scale are kept
        // under the parent.
        go.transform.SetParent(root, false);
        PoolItem newItem = new PoolItem();
        newItem.prefab = prefab;
        newItem.instance = go;
        items.Add(newItem);
        return go;
    }

    /// <summary>
    /// 回收全部实例：隐藏，留待复用
    /// </summary>
    public void FreePooling()
    {
        for (int i = 0; i < items.Count; i++)
        {
            if (items[i].instance != null)
            {
                items[i].instance.SetActive(false);
            }
            // Entries are marked free even if their instance is gone; CreatePrefab removes those
            // before reuse.
            items[i].isFree = true;
        }
    }

    /// <summary>
    /// 释放全部实例：销毁，不再复用
    /// </summary>
    public void FreePrefab()
    {
        for (int i = 0; i < items.Count; i++)
        {
            if (items[i].instance != null)
            {
                GameObject.Destroy(items[i].instance);
            }
        }
        // Only the tracked instances go; the parent object stays and the pool can be filled again.
        items.Clear();
    }
}
