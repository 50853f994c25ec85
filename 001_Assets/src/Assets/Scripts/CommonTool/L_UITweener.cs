/*
 * Advances a 0-to-1 factor by deltaTime/duration each frame and passes it to OnUpdate. PlayForward
 * only enables, so call ResetToBeginning first to replay from 0.
 */
using UnityEngine;

/// <summary>
/// 补间动画的基类：PlayForward 后在 duration 秒内从 from 播到 to，播完自己停下（enabled = false）
/// </summary>
public abstract class L_UITweener : MonoBehaviour
{
    public float duration = 1f;

    private float factor;

    public void ResetToBeginning()
    {
        factor = 0f;
        OnUpdate(0f);
    }

    public void PlayForward()
    {
        enabled = true;
    }

    void Update()
    {
        // A zero or negative duration finishes in one frame.
        factor = duration > 0f ? factor + Time.deltaTime / duration : 1f;
        if (factor >= 1f)
        {
            factor = 1f;
            enabled = false;
        }
        OnUpdate(factor);
    }

    /// <summary>
    /// 按进度（0~1）设置位置、缩放等
    /// </summary>
    protected abstract void OnUpdate(float factor);
}
