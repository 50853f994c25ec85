using UnityEngine;

namespace lanrivio
{
	/// <summary>
	/// Draws a solid sphere of radius size at this object's position in the editor, whether or not
	/// the object is selected.
	/// </summary>
	public class DrawGizmosLanriVio : MonoBehaviour
	{
		public Color color = Color.red;
		public float size = 0.2f;
		
		/// <summary>
		/// Draws a sphere at the transform's position.
		/// </summary>
		void OnDrawGizmos()
		{
			Gizmos.color = color;
			Gizmos.DrawSphere(transform.position, size);
		}
	}
}
