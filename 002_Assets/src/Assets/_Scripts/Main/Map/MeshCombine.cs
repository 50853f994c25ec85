/*
 * Merges every child mesh into one new mesh on this GameObject. The merged mesh is drawn with the
 * first child renderer's material, with shadows and probes turned off, and is then realigned
 * against the parent's position and scale.
 */
using UnityEngine;

namespace lanrivio
{
	public class MeshCombine : MonoBehaviour
	{
		public MeshCombine()
		{
		}

		public void Combine()
		{
			MeshRenderer[] meshRenderers = GetComponentsInChildren<MeshRenderer>();
			// Needs at least one MeshRenderer in the children. Only index 0's material is kept, so
			// the combined mesh renders with that single material.
			Material[] materials = new Material[1]{ meshRenderers[0].sharedMaterial};


			MeshFilter[] meshFilters = GetComponentsInChildren<MeshFilter>();
			
			CombineInstance[] combine = new CombineInstance[meshFilters.Length];
			
			int i = 0;
			while (i < meshFilters.Length) {
				combine[i].mesh = meshFilters[i].sharedMesh;
				// Each part is baked with its local-to-world matrix, so the combined vertices are
				// in world coordinates.
				combine[i].transform = meshFilters[i].transform.localToWorldMatrix;
				// Destroy takes effect at the end of the frame, so the child meshes are still
				// readable when CombineMeshes runs below.
				Destroy(meshFilters[i].gameObject);
				i++;
			}
			
			gameObject.AddComponent<MeshFilter>().mesh = new Mesh();
			gameObject.AddComponent<MeshRenderer>();

			transform.GetComponent<MeshFilter>().sharedMesh.CombineMeshes(combine);
			transform.GetComponent<MeshFilter>().sharedMesh.Optimize();
			
			transform.gameObject.SetActive(true);

			MeshRenderer mf = transform.GetComponent<MeshRenderer>();
			mf.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
			mf.receiveShadows = false;
			mf.useLightProbes = false;
			mf.reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
			mf.sharedMaterials = materials;

			// Negates the parent's local position so that the world-space vertices are not shifted
			// a second time by the parent's offset.
			transform.localPosition = new Vector3( -transform.parent.localPosition.x, -transform.parent.localPosition.y, -transform.parent.localPosition.z);
			transform.localScale = transform.parent.localScale;
		}
	}
}
