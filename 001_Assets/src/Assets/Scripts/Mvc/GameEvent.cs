/*
 * An event bus keyed by enum values, where each key holds an ordered list of handlers that receive
 * the dispatch arguments. Keys are boxed Enum values, so equal numbers from different enum types
 * are separate keys.
 */
using System;
using System.Collections.Generic;

public class GameEvent
{
    Dictionary<Enum, List<GameEventHandler>> mEventDic;

    public GameEvent()
    {
        mEventDic = new Dictionary<Enum, List<GameEventHandler>>();
    }

    public void AddEvent(Enum type, GameEventHandler handler, bool isUseOnce=false)
    {
        List<GameEventHandler> handlerlist = mEventDic.ContainsKey(type) ? mEventDic[type] : null;
        if (handlerlist == null)
        {
            mEventDic[type] = new List<GameEventHandler>();
        }

        // A handler already registered for this key is not added again.
        if (mEventDic[type].Contains(handler))
        {
            return;
        }
        mEventDic[type].Add(handler);
 
    }

    public void RemoveEvent(Enum type,GameEventHandler handler)
    {
        List<GameEventHandler> handlerlist = mEventDic.ContainsKey(type) ? mEventDic[type] : null;
        if (handlerlist != null && handlerlist.Contains(handler))
        {
            // The list stays in the dictionary even when it becomes empty, so HasEvent keeps
            // returning true for that key.
            handlerlist.Remove(handler);
        }
    }

    public void DispatchEvent(Enum type,params object[] args)
    {

        List<GameEventHandler> handlerlist = mEventDic.ContainsKey(type) ? mEventDic[type] : null;
        if (handlerlist != null && HasEvent(type))
        {
            // Handlers run in the order they were added. Count is read again on each pass, so a
            // handler added during dispatch is also called in the same dispatch.
            for (short i = 0; i < handlerlist.Count; i++)
            {
                int mmm = i;

                handlerlist[mmm](args);
            }
        }


    }

    public bool HasEvent(Enum type)
    {
        return mEventDic.ContainsKey(type);
    }
}
