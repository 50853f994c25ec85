/*
 * Declares an empty MonoBehaviour with no fields or methods.
 */
using UnityEngine;

namespace lanrivio{
    public class CameraAnimation : MonoBehaviour {
	
    }
}
