using UnityEngine;

/// <summary>
/// 缩放从 from 变到 to
/// </summary>
public class L_TweenScale : L_UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    protected override void OnUpdate(float factor)
    {
        transform.localScale = Vector3.Lerp(from, to, factor);
    }
}
