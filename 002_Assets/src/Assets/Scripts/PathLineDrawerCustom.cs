using UnityEngine;

namespace lanrivio{
	/// <summary>
	/// The run path of a canyon or start-map tile, on its "CheckPoints" object.
	/// Parameterized_CPPositions: the Catmull-Rom control points of that way, in the tile's space;
	/// fPathLength: the length of the way. MapTile moves the player along them.
	/// </summary>
	public class PathLineDrawerCustom : MonoBehaviour
	{
		public float fPathLength = 0f;
		public Vector3[] Parameterized_CPPositions;
	}
}
