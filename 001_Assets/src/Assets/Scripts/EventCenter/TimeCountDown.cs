/*
 * Polls registered events once a second from a singleton that is created on first access and kept
 * across scene loads. Registration ignores null and entries already listed. Nothing unregisters an
 * event after DoMyEvent, so it runs again each second while NeedAsk and IsUptoTime both stay true.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 倒计时：每秒询问登记的事件，需要询问且时间已到的事件执行一次
/// </summary>
public class TimeCountDown : MonoBehaviour, TimeCountDownRemote
{
    public interface TimeCountEvent
    {
        bool NeedAsk();
        bool IsUptoTime();
        void DoMyEvent();
    }

    private static TimeCountDown _instance;

    public static TimeCountDown instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject go = new GameObject("TimeCountDown");
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<TimeCountDown>();
            }
            return _instance;
        }
    }

    private List<TimeCountEvent> timeCountEvents = new List<TimeCountEvent>();

    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
    }

    void Start()
    {
        // InvokeRepeating finds CountDown by its name, so renaming the method stops the ticks.
        InvokeRepeating("CountDown", 1f, 1f);
    }

    public void AddTimeCountEvent(TimeCountEvent aEvent)
    {
        if (aEvent != null && !timeCountEvents.Contains(aEvent))
        {
            timeCountEvents.Add(aEvent);
        }
    }

    void CountDown()
    {
        // Walks backward so that RemoveAt of a destroyed entry does not skip the entry after it.
        for (int i = timeCountEvents.Count - 1; i >= 0; i--)
        {
            TimeCountEvent aEvent = timeCountEvents[i];
            // 已销毁的界面不再询问
            if (aEvent is Object && (Object)aEvent == null)
            {
                timeCountEvents.RemoveAt(i);
                continue;
            }
            // IsUptoTime is asked only when NeedAsk is true, since && stops early.
            if (aEvent.NeedAsk() && aEvent.IsUptoTime())
            {
                aEvent.DoMyEvent();
            }
        }
    }
}
