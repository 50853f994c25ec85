/*
 * Switches on the assigned UI object as soon as this component wakes.
 */
using UnityEngine;

public class AwakeForLoadingUI : MonoBehaviour {

    public Transform UI;

    void Awake()
    {
        UI.gameObject.SetActive(true);
    }
}
