/*
 * Unity component whose Start method is empty.
 */
using UnityEngine;

public class Loading : MonoBehaviour {

    void Start()
    {
    }
    
}
