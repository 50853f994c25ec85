/*
 * Contract for creating a GameObject from a prefab path and for two kinds of freeing.
 */
using UnityEngine;

interface PrefabPoolableRemote {
    GameObject CreatePrefab(string prefabpath);
    void FreePooling();
    void FreePrefab();
}
