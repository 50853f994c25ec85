/*
 * A button toggles InGameScript's BStopEffect flag. The label reads "Off" when the flag is true
 * and "On" when it is false.
 */
using UnityEngine;
using UnityEngine.UI;
using lanrivio;

public class TrunSceneEffect : MonoBehaviour {

    public GameObject btn;
    public Text label;

    void Start()
    {
        ShowText(InGameScript.GetInstance().BStopEffect);
        EventTriggerListener.Get(btn).onClick = Turn;
    }
    

    void Turn(GameObject go)
    {
        // The assignment's value is the new flag, so the label always matches the state just
        // written.
        ShowText(InGameScript.GetInstance().BStopEffect = !InGameScript.GetInstance().BStopEffect);
    }

    void ShowText(bool b)
    {
        if (b)
            label.text = "Off";
        else
        { 
            label.text = "On";
        }
    }
}
