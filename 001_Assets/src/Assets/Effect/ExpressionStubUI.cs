/*
 * Base hooks for expression UI effects: StopShow resets the UI, and the default show time is 3
 * seconds.
 */
using UnityEngine;

public class ExpressionStubUI : MonoBehaviour
{

    public virtual void StartShow() { }

    public virtual void StopShow()
    {
        ReSetUIForAnimation();
    }

    public virtual void OnFixedUpdate() { }

    public virtual float GetShowTime()
    {
        return 3;
    }

    public virtual void ReSetUIForAnimation() { }
}
