using UnityEngine;
using CustomeExtensions;

namespace lanrivio{
    public class CameraAnimation : MonoBehaviour {
	
    }
}
