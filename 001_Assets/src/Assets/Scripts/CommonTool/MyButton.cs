/*
 * Tab-style button state: a red-point marker, a selected background, and an optional tween that
 * replays from its start each time the button is enabled.
 */
using UnityEngine;

public class MyButton : MonoBehaviour {
    public GameObject redPoint;
    public GameObject bgImage;
    public L_UITweener tween;
    public void ShowRedPoint(bool isShow = true)
    {
        // SetActive is called only when the state actually changes, and a missing redPoint is
        // skipped.
        if (redPoint != null && redPoint.activeSelf != isShow)
        {
            redPoint.SetActive(isShow);
        }
    }
    public bool IsShowRedPoint()
    {
        return redPoint.activeSelf;
    }
    public void SelectThis(bool isSelect = true)
    {
        if (bgImage != null)
        {
            bgImage.SetActive(isSelect);
        }
    }
    void OnEnable()
    {
        RestUITweener();
    }
    public void RestUITweener()
    {
        if (tween != null)
        {
            tween.ResetToBeginning();
            tween.PlayForward();
        }
    }


}
