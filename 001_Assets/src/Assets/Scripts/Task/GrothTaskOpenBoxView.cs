/*
 * Hides its own object when the box button is clicked; Start attaches the click listener.
 */
using UnityEngine;

public class GrothTaskOpenBoxView : MonoBehaviour
{
    public Transform boxButton;

    public GrothTaskView parentView;

    void Start()
    {
        EventTriggerListener.Get(boxButton.gameObject).onClick += OpenBoxEvent;
    }

    void OpenBoxEvent(GameObject go)
    {
        gameObject.SetActive(false);
    }
}
