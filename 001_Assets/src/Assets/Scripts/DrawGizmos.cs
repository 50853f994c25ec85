/*
 * Marks this object's position in the Scene view with a coloured sphere of radius size.
 */
using UnityEngine;

public class DrawGizmos : MonoBehaviour {

	public Color color = Color.red;
	public float size = 0.5f;

	void OnDrawGizmos() {
		Gizmos.color = color;
		Gizmos.DrawSphere(transform.position, size);
	}
}
