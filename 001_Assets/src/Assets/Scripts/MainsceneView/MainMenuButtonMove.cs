/*
 * Plays a menu button's position tween, and optionally its scale tween, between two fixed states,
 * then hides the button after it closes. InitPos must supply the position endpoints before Move
 * runs. Move(false) plays from p_from to p_to and schedules deactivation after the position
 * tween's duration. Move(true) plays the reversed pairs and leaves the object active. Awake and
 * EnableFalse keep the tween components disabled until Move restarts them.
 */
using UnityEngine;
using DG.Tweening;

public class MainMenuButtonMove : MonoBehaviour {

    /// <summary>
    /// Position endpoints, both zero until InitPos sets them.
    /// </summary>
    Vector3 p_from;
    Vector3 p_to;

    public L_TweenPosition tween_P;
    public L_TweenScale tween_S;
    [Space(30)]
    public Vector3 s_from;//注意 view层如果有这个脚本，那么regsize需要设置一个较小值
    public Vector3 s_to;
    public bool isCanHide = true;
    public bool isScale = true;

    private void Awake()
    {
        if (tween_P != null) tween_P.enabled = false;
        if (isScale && tween_S != null) tween_S.enabled = false;
    }

    public void InitPos(Vector3 f,Vector3 t)
    {
        p_from = f;
        p_to = t;
    }

    public void EnableFalse()
    {
        if (tween_P != null) tween_P.enabled = false;
        if (isScale && tween_S != null) tween_S.enabled = false;
    }

    /// <summary>
    /// With isOpen false, each tween plays its from value to its to value. With isOpen true, each
    /// pair is swapped, so the same tweens play back toward the start.
    /// </summary>
    public void Move(bool isOpen = false)
    {
        if (tween_P != null)
        {
            if (!isOpen)
            {
                tween_P.from = p_from;
                tween_P.to = p_to;
            }
            else
            {
                tween_P.from = p_to;
                tween_P.to = p_from;
            }
            
            tween_P.ResetToBeginning();
            tween_P.PlayForward();
        }
        if (isScale && tween_S != null)
        {
            if (!isOpen)
            {
                tween_S.from = s_from;
                tween_S.to = s_to;
            }
            else
            {
                tween_S.from = s_to;
                tween_S.to = s_from;
            }
            tween_S.ResetToBeginning();
            tween_S.PlayForward();
        }

        // CancelInvoke comes first so that repeated closes keep only one pending hide. With no
        // position tween, the hide is scheduled with a delay of 0.
        if(!isOpen && isCanHide)
        {
            CancelInvoke("InvokeHideSelf");
            Invoke("InvokeHideSelf", tween_P != null ? tween_P.duration : 0f);
        }
    }

    void InvokeHideSelf()
    {
        gameObject.SetActive(false);
    }

}
