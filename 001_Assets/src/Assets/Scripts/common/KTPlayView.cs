/*
 * Unity component that deactivates the referenced GameObject when it wakes.
 */
using UnityEngine;

public class KTPlayView : MonoBehaviour
{
    public GameObject go;
    void Awake()
    {
        go.gameObject.SetActive(false);
    }
}
