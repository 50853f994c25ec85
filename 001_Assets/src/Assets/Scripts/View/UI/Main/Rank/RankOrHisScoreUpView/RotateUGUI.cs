/*
 * Spins its transform around z at speed degrees per second while started; after StopForever,
 * StartUpdate no longer restarts it.
 */
using UnityEngine;

/// <summary>
/// 让UI(如开宝箱的光)绕z轴匀速旋转
/// </summary>
public class RotateUGUI : MonoBehaviour, RotateUGUIRemote
{
    public float speed = 60f;   //每秒旋转的角度

    private bool isUpdate = false;
    private bool isStopForever = false;
    private float angle = 0f;

    public void StartUpdate()
    {
        if (!isStopForever)
        {
            isUpdate = true;
        }
    }

    public void StopUpdate()
    {
        isUpdate = false;
    }

    public void StopForever()
    {
        isUpdate = false;
        isStopForever = true;
    }

    void Update()
    {
        if (isUpdate)
        {
            // For a positive speed the angle decreases each frame; the modulo keeps it within the
            // open range -360 to 360.
            angle = (angle - speed * Time.deltaTime) % 360f;
            transform.localRotation = Quaternion.Euler(0f, 0f, angle);
        }
    }
}
