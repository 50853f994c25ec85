/*
 * Hooks the EasyTouch start and release events while the object is enabled. On each touch release
 * it clears the shared ViewBaseData flag isUseItemDown, and on start it resets both item flags.
 */
using UnityEngine;
using lanrivio;

public class DoEasyTouch : MonoBehaviour {

    public delegate void DoTouch(GameObject go);

    int pauseWidth, pauseHeight,useItemHeight,summonMaxHeight,summonMinHeight,summonMaxWidth,summonMinWidth;
	// Use this for initialization
	void Start () {
        ViewBaseData.getInstance().isUseItemDown = false;
        ViewBaseData.getInstance().isShowItemUp = false;
     
        // Screen-relative values are computed once in Start, so they do not follow later
        // resolution changes.
        pauseWidth = Screen.width - 100;
        pauseHeight = Screen.height - 100;
        
        summonMinHeight = 50;
        summonMaxHeight = 170;
        summonMinWidth = 20;
        summonMaxWidth = 110;
        useItemHeight = 150;
	}

    void OnEnable()
    {
        EasyTouch.On_TouchStart += On_TouchStart;
        EasyTouch.On_TouchUp += On_TouchUp;
    }
    void OnDisable()
    {
        // Removing a delegate that is no longer subscribed does nothing, so repeating the removal
        // in OnDestroy after OnDisable is harmless.
        EasyTouch.On_TouchStart -= On_TouchStart;
        EasyTouch.On_TouchUp -= On_TouchUp;
    }
    void OnDestroy()
    {
        EasyTouch.On_TouchStart -= On_TouchStart;
        EasyTouch.On_TouchUp -= On_TouchUp;
    }

    void CallPauseBack()
    {

    }
    public void On_TouchStart(Gesture gesture)
    {


    }
    public void On_TouchUp(Gesture gesture)
    {
        ViewBaseData.getInstance().isUseItemDown = false;
    }
}
