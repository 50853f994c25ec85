/*
 * Sends a module's show and close events to its view, choosing the path in a fixed order. First
 * comes a BaseView created once through ViewBaseData. Next comes a window that UIPopManager
 * already holds or UILoader lists. Last comes a UIBaseWindow or plain component instantiated from
 * Prefabs/viewName under the UI root. Found window ids and created objects stay cached in fields,
 * so later calls skip the search. The parameterless constructor sets no viewType and subscribes to
 * nothing.
 */
using System;
using UnityEngine;

/// <summary>
/// MVC 模块的控制器，由 Facade.AddModule 创建（每种一个）。
/// 构造时在 GlobalEvent 上监听自己的打开、关闭事件：
/// 界面是 BaseView 时，第一次打开通过 ViewBaseData 生成界面，之后 OnShow / OnClose；
/// 界面是 UIPopManager 管理的窗口（UIBaseWindow）时，打开、关闭对应的窗口
/// </summary>
public class BaseController
{
    protected BaseModel baseModel;
    protected BaseView view;
    protected string viewName;

    private Type viewType;
    private bool hasWindowId;
    private WindowID windowId;
    private UIBaseWindow window;
    /// <summary>界面既不是 BaseView 也不是窗口（如 UserInfoView）时，显示、隐藏它的物体</summary>
    private Component plainView;

    public BaseController()
    {
    }

    /// <summary>
    /// viewType must be non-null, because viewType.Name throws before either event is subscribed.
    /// </summary>
    public BaseController(Type viewType, Enum showEvent, Enum closeEvent)
    {
        this.viewType = viewType;
        viewName = viewType.Name;
        GlobalEvent.add(showEvent, OnShow);
        GlobalEvent.add(closeEvent, OnClose);
    }

    protected void SetModel<T>() where T : BaseModel, new()
    {
        baseModel = new T();
        baseModel.InitModelData();
    }

    public T GetModel<T>() where T : BaseModel
    {
        return baseModel as T;
    }

    public T GetView<T>() where T : BaseView
    {
        return view as T;
    }

    protected virtual void OnShow(params object[] args)
    {
        if (IsBaseView())
        {
            if (view == null && ViewBaseData.getInstance() != null)
            {
                view = ViewBaseData.getInstance().GetView(viewName);
            }
            if (view == null)
            {
                Debug.LogError("can not create view " + viewName);
                return;
            }
            // An empty args array is stored as null, so a view only has to test ShowArgs for null.
            view.ShowArgs = (args != null && args.Length > 0) ? args : null;
            view.OnShow();
        }
        else if (UIPopManager.allWindows != null && FindWindowId(true))
        {
            // This branch is taken only when allWindows exists; until then a non-BaseView falls
            // through to GetWindow.
            UIPopManager.ShowWindow(windowId, args);
        }
        else if (GetWindow() != null)
        {
            // On first use GetWindow instantiates the prefab. If the prefab has no UIBaseWindow,
            // GetWindow returns null and sets plainView, and the next branch shows it in this same
            // call.
            window.ShowWindow(args);
        }
        else if (plainView != null)
        {
            plainView.gameObject.SetActive(true);
        }
    }

    protected virtual void OnClose(params object[] args)
    {
        if (IsBaseView())
        {
            if (view != null && BaseView.IsShow(viewName))
            {
                view.OnClose();
            }
        }
        else if (UIPopManager.showWindows != null && FindWindowId(false) && UIPopManager.showWindows.ContainsKey(windowId))
        {
            // Closing never loads prefabs: FindWindowId(false) checks only windows already made,
            // and the id must also be in showWindows.
            UIPopManager.HidWindowById(windowId);
        }
        else if (window != null && window.gameObject.activeSelf)
        {
            window.HideWindow();
        }
        else if (plainView != null && plainView.gameObject.activeSelf)
        {
            plainView.gameObject.SetActive(false);
        }
    }

    private bool IsBaseView()
    {
        return typeof(BaseView).IsAssignableFrom(viewType);
    }

    /// <summary>
    /// 界面不是 BaseView 时找它的窗口：先找已生成的窗口，
    /// 打开时再到 UILoader 的窗口表里找根上挂着该界面的预制体
    /// </summary>
    private bool FindWindowId(bool searchLoader)
    {
        // Once found, the id is reused for this controller's lifetime without being checked again.
        if (hasWindowId)
        {
            return true;
        }
        foreach (var pair in UIPopManager.allWindows)
        {
            // The type must match exactly; a window whose type derives from viewType is not found
            // here.
            if (pair.Value != null && pair.Value.GetType() == viewType)
            {
                windowId = pair.Key;
                hasWindowId = true;
                return true;
            }
        }
        if (!searchLoader)
        {
            return false;
        }
        foreach (UIIcon icon in UILoader.uiIconList)
        {
            // Loads each listed prefab through Resources.Load until one has viewType on its root
            // object, so the first open costs up to one load per entry.
            GameObject prefab = Resources.Load<GameObject>(icon.url);
            if (prefab != null && prefab.GetComponent(viewType) != null)
            {
                windowId = icon.windowId;
                hasWindowId = true;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// UILoader 的窗口表里没有的界面窗口（LabView、各礼包界面）：和 BaseView 一样从 Prefabs/界面名 生成，放在 UI 根下
    /// </summary>
    private UIBaseWindow GetWindow()
    {
        if (window == null && plainView == null)
        {
            GameObject prefab = Resources.Load<GameObject>("Prefabs/" + viewName);
            if (prefab == null)
            {
                Debug.LogWarning("no window for " + viewName);
                return null;
            }
            GameObject go = UnityEngine.Object.Instantiate(prefab) as GameObject;
            // Parents the copy under the object named UILoader.uiRoot; false keeps the prefab's
            // local position and scale.
            go.transform.SetParent(GameObject.Find(UILoader.uiRoot).transform, false);
            window = go.GetComponent<UIBaseWindow>();
            if (window == null)
            {
                plainView = go.GetComponent(viewType);
            }
        }
        return window;
    }
}
