/*
 * Holds a model's mesh objects and id, and can move every listed mesh to one render layer. Only
 * the listed objects change, not their children.
 */
using UnityEngine;

public class Mode3DInfo : MonoBehaviour {
    public GameObject[] heroMesh;
    [HideInInspector]
    public int ModeId
    {
        get;
        set;
    }


    public void ChangeMeshLayer(int layer)
    {
        if (heroMesh != null && heroMesh.Length > 0)
        {
            for (int i = 0; i < heroMesh.Length; ++i)
            {
                heroMesh[i].layer = layer;
            }

        }
    }

}
