/*
 * Sets Application.targetFrameRate to 60 when the component wakes.
 */
using UnityEngine;

public class FpsUtil : MonoBehaviour
{
    int frames = 0;
    float timeleft;
    float updateInterval = 0.5F;

    void Awake()
    {
        int Rate = 60;
        Application.targetFrameRate = Rate;
        timeleft = updateInterval;
    }

    void Start()
    {
    }
}
