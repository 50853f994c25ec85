/*
 * Keeps the GameObject it sits on alive across scene loads by marking it in Start.
 */
using UnityEngine;

namespace lanrivio
{
    public class DontDestroyObject : MonoBehaviour
    {
        // Use this for initialization
        void Start()
        {
            DontDestroyOnLoad(gameObject);
        }
    }
}
