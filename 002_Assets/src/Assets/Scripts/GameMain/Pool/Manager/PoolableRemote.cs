/*
 * Declares creating an instance from a prefab and freeing the pool.
 */
using UnityEngine;

namespace lanrivio{
internal interface PrefabPoolableRemote
{
		GameObject CreatePrefab (GameObject prefab);
		void FreePooling ();
}
}
