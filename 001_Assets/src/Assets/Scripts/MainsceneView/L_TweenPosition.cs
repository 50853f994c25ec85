using UnityEngine;

/// <summary>
/// 局部位置从 from 移到 to
/// </summary>
public class L_TweenPosition : L_UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor)
    {
        transform.localPosition = Vector3.Lerp(from, to, factor);
    }
}
