/*
 * A UI button that shrinks while pressed and springs back when released, and plays a fixed sound
 * effect on press. The press and release overrides drive two coroutines that animate
 * transform.localScale.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;
using UnityEngine.UI;

[RequireComponent(typeof(EventTriggerListener))]
public class DKButton : UnityEngine.UI.Button
{
    protected override void OnEnable()
    {
        base.OnEnable();
        // Deactivating the object stops its coroutines, which could leave the button shrunk;
        // resetting the scale here restores full size on every enable.
        transform.localScale = Vector3.one;
    }
    public override void OnPointerDown(PointerEventData eventData)
    {
        base.OnPointerDown(eventData);
        // The coroutine is started by name so that OnPointerUp can stop it by the same name.
        StartCoroutine("ScaleSmall");
        lanrivio.AudioController.Instance.PlayEffect(13000074);
    }

    /// <summary>
    /// Goes from scale 1 to 0.8 over 0.12 s and always starts from scale 1. At 60 fps (deltaTime ≈
    /// 0.0167) this takes about 8 frames; Vector3.Lerp clamps t0/t at 1, so the last frame lands
    /// exactly on 0.8.
    /// </summary>
    IEnumerator ScaleSmall()
    {
        float t = 0.12f;
        float t0 = 0;
        Vector3 currentScale = transform.localScale;
        Vector3 small = new Vector3(0.8f, 0.8f, 0.8f);
        Vector3 normal = Vector3.one;
        while (t0 < t)
        {
            t0 += Time.deltaTime;
            currentScale = Vector3.Lerp(normal, small, t0 / t);
            transform.localScale = currentScale;
            yield return 0;
        }

    }
    public override void OnPointerUp(PointerEventData eventData)
    {
        base.OnPointerUp(eventData);
        StopCoroutine("ScaleSmall");
        StartCoroutine("ScaleNormal");
    }

    /// <summary>
    /// Starts from whatever scale ScaleSmall reached, so a quick tap that only got to 0.9 grows
    /// back from 0.9 to 1 over 0.08 s.
    /// </summary>
    IEnumerator ScaleNormal()
    {
        float t = 0.08f;
        float t0 = 0;
        Vector3 currentScale = transform.localScale;
        Vector3 small = currentScale;
        Vector3 normal = Vector3.one;
        while (t0 < t)
        {
            t0 += Time.deltaTime;
            currentScale = Vector3.Lerp(small, normal, t0 / t);
            transform.localScale = currentScale;
            yield return 0;
        }

    }



}
