/*
 * Holds inspector references to a container RectTransform and a count Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class openboxList : MonoBehaviour {
	public RectTransform parent;
	public Text count;
}
