/*
 * Drives every L_UITweener on this object and its children, inactive ones included, either
 * restarting them from the beginning together or disabling them all at once.
 */
using UnityEngine;

/// <summary>
/// 一起控制自己和子物体上的全部补间动画
/// </summary>
public class L_TweenerController : MonoBehaviour
{
    /// <summary>
    /// 从头播放
    /// </summary>
    public void RestUITweener()
    {
        L_UITweener[] tweeners = GetComponentsInChildren<L_UITweener>(true);
        for (int i = 0; i < tweeners.Length; i++)
        {
            tweeners[i].ResetToBeginning();
            tweeners[i].PlayForward();
        }
    }

    public void StopUITwenner()
    {
        L_UITweener[] tweeners = GetComponentsInChildren<L_UITweener>(true);
        for (int i = 0; i < tweeners.Length; i++)
        {
            tweeners[i].enabled = false;
        }
    }
}
