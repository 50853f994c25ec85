/*
 * MonoBehaviour base for MVC views that keeps a static list of shown view class names in step with
 * OnShow and OnClose, so IsShow can answer by type name from anywhere. OnClose hides the object
 * and then runs DiyYourShownext, which by default invokes the shownext delegate a subclass may
 * set. Each view lazily gets its own GameEvent, through which AddEvent and DispatchEvent pass
 * events.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// MVC 界面的基类。界面由它的 BaseController 在收到打开事件时通过 ViewBaseData 生成，
/// OnShow 显示、OnClose 隐藏；界面和控制器之间用界面自己的事件（AddEvent / DispatchEvent）通信
/// </summary>
public class BaseView : MonoBehaviour
{
    /// <summary>
    /// 正在显示的界面（类名）
    /// </summary>
    private static List<string> showViews = new List<string>();

    /// <summary>
    /// 打开界面时带进来的参数
    /// </summary>
    [HideInInspector]
    public object[] ShowArgs;

    /// <summary>
    /// 关闭后接着做的事
    /// </summary>
    protected ShowNext shownext;

    private GameEvent viewEvent;

    /// <summary>
    /// The GameEvent is created on first use, so a view that never adds or dispatches events
    /// allocates none.
    /// </summary>
    private GameEvent ViewEvent
    {
        get
        {
            if (viewEvent == null)
            {
                viewEvent = new GameEvent();
            }
            return viewEvent;
        }
    }

    public static bool IsShow(string viewName)
    {
        return showViews.Contains(viewName);
    }

    /// <summary>
    /// The args are ignored; only the class name of T is checked.
    /// </summary>
    public static bool IsShow<T>(params object[] args) where T : BaseView
    {
        return IsShow(typeof(T).Name);
    }

    protected virtual void Awake()
    {
    }

    protected virtual void OnEnable()
    {
    }

    protected virtual void Start()
    {
    }

    /// <summary>
    /// 界面生成后由 ViewBaseData 调用，注册本界面的控制器
    /// </summary>
    public virtual void AddMyController()
    {
    }

    public virtual void OnShow()
    {
        string viewName = GetType().Name;
        // Entries are keyed by class name, so two live instances of one view type share one entry;
        // the Contains check stops duplicates.
        if (!showViews.Contains(viewName))
        {
            showViews.Add(viewName);
        }
        gameObject.SetActive(true);
    }

    public virtual void OnClose()
    {
        // Removal is by name, so closing any instance of a type clears the shown state for that
        // whole type.
        showViews.Remove(GetType().Name);
        gameObject.SetActive(false);
        // Runs after the object is deactivated, so a follow-up view opens once this one is hidden.
        DiyYourShownext();
    }

    /// <summary>
    /// 关闭后要打开的下一个界面，默认执行 shownext
    /// </summary>
    public virtual void DiyYourShownext()
    {
        if (shownext != null)
        {
            shownext();
        }
    }

    public void AddEvent(Enum type, GameEventHandler handler)
    {
        ViewEvent.AddEvent(type, handler);
    }

    public void DispatchEvent(Enum type, params object[] args)
    {
        ViewEvent.DispatchEvent(type, args);
    }
}
