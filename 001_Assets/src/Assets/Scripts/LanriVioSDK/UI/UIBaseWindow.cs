/*
 * Base for pop-up windows. It forwards Awake, OnEnable and Start to virtual hooks for subclasses.
 * It also provides show, hide and destroy operations that keep UIPopManager's window tables and
 * GameSession's pop-up state in step. ShowWindow only stores arguments and activates the object,
 * while HideWindow and DestroyWindow also remove the window's id from those tables.
 */
using UnityEngine;
using System;

public class UIBaseWindow : MonoBehaviour
{
    [HideInInspector]
    public WindowID windowID;
    [HideInInspector]
    public object[] ShowArgs;

    private void Awake()
    {
        InitWindowOnAwake();
    }

    private void OnEnable()
    {
        InitWindowOnEnable();
    }

    void Start()
    {
        InitWindowOnStart();
    }

    /// <summary>
    /// 在Awake结束后执行
    /// </summary>
    public virtual void InitWindowOnAwake()
    {

    }

    /// <summary>
    /// 在OnEnable结束后执行
    /// </summary>
    public virtual void InitWindowOnEnable()
    {

    }

    /// <summary>
    /// 在Start结束
    /// </summary>
    public virtual void InitWindowOnStart()
    {

    }


    /// <summary>
    /// 显示该UI，可以重载该方法，来设置一些临时需要传入的参数筹,传入多个参数需要按照对应的方法设置数组
    /// </summary>
    public virtual void ShowWindow(params object[] args)
    {
        if (args != null && args.Length>0)
        {
            // Null or empty args leave the previous ShowArgs in place, so a window reopened
            // without arguments still sees the last ones.
            ShowArgs = args;
        }

        gameObject.SetActive(true);
    }

    /// <summary>
    /// 隐藏UI，可以带回调，隐藏多次，调用多次回调
    /// </summary>
    public virtual void HideWindow(Action action = null)
    {
        if (UIPopManager.showWindows.ContainsKey(this.windowID))
        {
            UIPopManager.showWindows.Remove(this.windowID);
        }

        gameObject.SetActive(false);
        if (action != null)
        {
            // The callback runs after the object is inactive and before the activity-queue and
            // main-menu checks.
            action.Invoke();
            action = null;
        }

        GameSession.deleteActivityPopQueue(windowID);
        // For example, hiding a pop that sat over the main menu leaves one shown entry, the main
        // menu, and GameSession is told that only it is showing.
        if (UIPopManager.showWindows.Count == 1 && UIPopManager.showWindows.ContainsKey(WindowID.WindowID_MainMenuView))
        {
            GameSession.SetOnlyShowMainMenuTrue();
        }
    }

    /// <summary>
    /// 销毁UI，销毁后调用回调
    /// </summary>
    public virtual void DestroyWindow(Action action = null)
    {
        // Hidden first without the callback, so the callback given here fires once, after removal
        // from allWindows and the Destroy call; Unity destroys at the end of the frame, so the
        // object still exists when it runs.
        HideWindow();

        if (UIPopManager.allWindows.ContainsKey(this.windowID))
        {
            UIPopManager.allWindows.Remove(this.windowID);
        }
        Destroy(gameObject);

        if (action != null)
        {
            action.Invoke();
        }
    }
}
