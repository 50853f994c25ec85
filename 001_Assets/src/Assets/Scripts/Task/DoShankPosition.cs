using UnityEngine;

/// <summary>
/// While enabled, shakes the object in short bursts (the daily-task box that can be opened);
/// puts it back in place when disabled.
/// </summary>
public class DoShankPosition : MonoBehaviour
{
    private const float shankTime = 0.5f;
    private const float restTime = 1f;
    private const float shankRange = 5f;

    private Vector3 startPosition;
    private float timer;

    void OnEnable()
    {
        // The position is taken again on every enable, so a move made while disabled becomes the
        // new rest point.
        startPosition = transform.localPosition;
        timer = 0f;
    }

    void Update()
    {
        timer += Time.deltaTime;
        // Each cycle is 0.5 s of shaking by up to ±5 local units on x and y, then 1 s at rest. The
        // timer restarts at 1.5 s.
        if (timer < shankTime)
        {
            transform.localPosition = startPosition + new Vector3(Random.Range(-shankRange, shankRange), Random.Range(-shankRange, shankRange), 0f);
        }
        else
        {
            transform.localPosition = startPosition;
            if (timer >= shankTime + restTime)
            {
                timer = 0f;
            }
        }
    }

    void OnDisable()
    {
        transform.localPosition = startPosition;
    }
}
