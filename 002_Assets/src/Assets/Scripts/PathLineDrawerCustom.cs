using UnityEngine;
using System.Collections.Generic;

namespace lanrivio{
	/// <summary>
	/// The run path of a canyon or start-map tile, on its "CheckPoints" object whose children (CP_01, CP_02 ...) mark the way.
	/// Parameterized_CPPositions: the Catmull-Rom control points of that way, spread one unit apart, in the tile's space;
	/// fPathLength: the length of the way. MapTile and CheckPointsMain move the player along them.
	/// </summary>
	public class PathLineDrawerCustom : MonoBehaviour
	{
		public float fPathLength = 0f;
		public Vector3[] Parameterized_CPPositions;

		private const float pointGap = 1f;

		void Awake()
		{
			if ((Parameterized_CPPositions == null || Parameterized_CPPositions.Length < 4) && transform.childCount >= 2) {
				SetPathFromCheckPoints();
			}
		}

		private void SetPathFromCheckPoints()
		{
			List<Transform> checkPoints = new List<Transform>();
			foreach (Transform child in transform) {
				checkPoints.Add(child);
			}
			checkPoints.Sort((a, b) => string.CompareOrdinal(a.name, b.name));

			Transform tile = transform.parent != null ? transform.parent : transform;
			Vector3[] points = new Vector3[checkPoints.Count];
			for (int i = 0; i < points.Length; i++) {
				points[i] = tile.InverseTransformPoint(checkPoints[i].position);
			}

			Parameterized_CPPositions = PathControlPointGenerator(SpreadEvenly(PathControlPointGenerator(points)));
			fPathLength = PathLength(Parameterized_CPPositions);
		}

		//points one unit apart along the curve, from its first to its last point
		private Vector3[] SpreadEvenly(Vector3[] pts)
		{
			List<Vector3> spread = new List<Vector3>();
			Vector3 previous = pts[1];
			spread.Add(previous);
			float distance = 0f;
			int steps = (pts.Length - 3) * 1000;
			for (int i = 1; i <= steps; i++) {
				Vector3 point = Interp(pts, (float)i / steps);
				distance += Vector3.Distance(point, previous);
				if (distance >= pointGap) {
					spread.Add(point);
					distance = 0f;
				}
				previous = point;
			}
			if (distance > 0f) {
				spread.Add(pts[pts.Length - 2]);
			}
			return spread.ToArray();
		}

		//adds the two end control points so that the curve runs through every given point
		private Vector3[] PathControlPointGenerator(Vector3[] path)
		{
			Vector3[] pts = new Vector3[path.Length + 2];
			System.Array.Copy(path, 0, pts, 1, path.Length);
			pts[0] = pts[1] + (pts[1] - pts[2]);
			pts[pts.Length - 1] = pts[pts.Length - 2] + (pts[pts.Length - 2] - pts[pts.Length - 3]);
			return pts;
		}

		private float PathLength(Vector3[] pts)
		{
			float length = 0f;
			Vector3 previous = Interp(pts, 0f);
			int steps = pts.Length * 20;
			for (int i = 1; i <= steps; i++) {
				Vector3 point = Interp(pts, (float)i / steps);
				length += Vector3.Distance(previous, point);
				previous = point;
			}
			return length;
		}

		//Catmull-Rom, t from 0 to 1 over the whole curve (as CheckPointsMain reads it)
		private Vector3 Interp(Vector3[] pts, float t)
		{
			t = Mathf.Clamp(t, 0f, 1f);
			int numSections = pts.Length - 3;
			int currPt = Mathf.Min(Mathf.FloorToInt(t * numSections), numSections - 1);
			float u = t * numSections - currPt;
			Vector3 a = pts[currPt];
			Vector3 b = pts[currPt + 1];
			Vector3 c = pts[currPt + 2];
			Vector3 d = pts[currPt + 3];
			return .5f * ((-a + 3f * b - 3f * c + d) * (u * u * u)
				+ (2f * a - 5f * b + 4f * c - d) * (u * u)
				+ (-a + c) * u
				+ 2f * b);
		}
	}
}
