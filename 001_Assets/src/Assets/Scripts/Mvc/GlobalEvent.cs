/*
 * A single shared GameEvent created when the type is first used, with static wrappers so callers
 * need no instance.
 */
using System;

public class GlobalEvent : GameEvent
{


    private static GlobalEvent _inst = new GlobalEvent();

    public static GlobalEvent inst
    {
        get
        {
            return _inst;
        }
    }
    public static void add(Enum type, GameEventHandler handler, bool isUseOnce = false)
    {
        inst.AddEvent(type, handler, isUseOnce);
    }

    public static void remove(Enum type, GameEventHandler handler)
    {
        inst.RemoveEvent(type, handler);
    }

    public static void Dispatch(Enum type, params object[] args)
    {
        inst.DispatchEvent(type, args);
    }

    public static bool hasEvent(Enum type)
    {
        return inst.HasEvent(type);
    }
}
