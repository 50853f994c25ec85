/*
 * Merges every child mesh under this object into one mesh at Start. The merged mesh sits on this
 * object and uses a single material, taken from the first renderer found. The source child objects
 * are destroyed, and shadows, light probes and reflection probes are turned off for the merged
 * renderer. Finally the object is repositioned and rescaled relative to its parent and
 * grandparent.
 */
using UnityEngine;

namespace lanrivio{
    public class StartMapMeshCombine : MonoBehaviour {

        void Start(){
            Transform _parentTransform = transform;
			GameObject _childRoot = _parentTransform.gameObject;
			_childRoot.SetActive(true);

            MeshRenderer[] meshRenders=_childRoot.GetComponentsInChildren<MeshRenderer>();
            // Requires at least one MeshRenderer in the hierarchy. Every merged piece ends up
            // drawn with this one material, whatever its own material was.
            Material[] commonMat = new Material[1] { meshRenders[0].sharedMaterial };

            MeshFilter[] meshFilters = _childRoot.GetComponentsInChildren<MeshFilter>();
            CombineInstance[] combine = new CombineInstance[meshFilters.Length];
            int i=0;
            while(i<meshFilters.Length)
            {
                combine[i].mesh = meshFilters[i].sharedMesh;
                // Baking each piece's local-to-world matrix puts the merged vertices in world
                // coordinates. That is why the object is offset afterwards.
                combine[i].transform = meshFilters[i].transform.localToWorldMatrix;
                // Destroy is deferred to the end of the frame, so the shared meshes gathered above
                // remain usable for the merge below.
                Destroy(meshFilters[i].gameObject);
                i++;
            }

            _childRoot.AddComponent<MeshFilter>().mesh  = new Mesh();
            _childRoot.AddComponent<MeshRenderer>();

            // Passing true merges everything into a single submesh, which matches the one-material
            // array assigned later.
            _childRoot.GetComponent<MeshFilter> ().sharedMesh.CombineMeshes(combine,true);
            _childRoot.GetComponent<MeshFilter> ().sharedMesh.Optimize();
            //关闭渲染时的阴影投射
            MeshRenderer mr = _childRoot.GetComponent<MeshRenderer>();
            mr.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
            //关闭渲染时的阴影接收
            mr.receiveShadows = false;
            //关闭探测光源和探测反射源
            mr.useLightProbes = false;
            mr.reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;

            mr.sharedMaterials = commonMat;

            //调整位置
            _parentTransform.localPosition = new Vector3(
               -_parentTransform.parent.parent.localPosition.x, -_parentTransform.parent.parent.localPosition.y
               , -_parentTransform.parent.parent.localPosition.z);
            // The earlier negated grandparent offset and this copied parent scale assume the
            // hierarchy is at least two levels deep. Without a grandparent, the position lines
            // throw.
            _parentTransform.localScale =_parentTransform.parent.localScale;
            _childRoot.SetActive (true);
        }
    }
}
