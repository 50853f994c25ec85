// Stand-in for Unity's UnityEngine.EventSystems (handler interfaces, event data, ExecuteEvents, EventSystem, EventTrigger, UIBehaviour)
// and the stand-in-only pointer entry points Engine.Click / Engine.Drag / Engine.Type that play the user's part.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IInitializePotentialDragHandler : IEventSystemHandler { void OnInitializePotentialDrag(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IDropHandler : IEventSystemHandler { void OnDrop(PointerEventData eventData); }
    public interface IScrollHandler : IEventSystemHandler { void OnScroll(PointerEventData eventData); }
    public interface IUpdateSelectedHandler : IEventSystemHandler { void OnUpdateSelected(BaseEventData eventData); }
    public interface ISelectHandler : IEventSystemHandler { void OnSelect(BaseEventData eventData); }
    public interface IDeselectHandler : IEventSystemHandler { void OnDeselect(BaseEventData eventData); }
    public interface IMoveHandler : IEventSystemHandler { void OnMove(AxisEventData eventData); }
    public interface ISubmitHandler : IEventSystemHandler { void OnSubmit(BaseEventData eventData); }
    public interface ICancelHandler : IEventSystemHandler { void OnCancel(BaseEventData eventData); }

    public enum MoveDirection { Left, Up, Right, Down, None }
    public enum EventHandle { Used, Unused }

    public abstract class AbstractEventData
    {
        protected bool m_Used;
        public virtual void Reset() { m_Used = false; }
        public virtual void Use() { m_Used = true; }
        public virtual bool used { get { return m_Used; } }
    }
    public class BaseEventData : AbstractEventData
    {
        readonly EventSystem m_EventSystem;
        public BaseEventData(EventSystem eventSystem) { m_EventSystem = eventSystem; }
        public BaseInputModule currentInputModule { get { return m_EventSystem != null ? m_EventSystem.currentInputModule : null; } }
        public GameObject selectedObject { get { return m_EventSystem != null ? m_EventSystem.currentSelectedGameObject : null; } set { if (m_EventSystem != null) m_EventSystem.SetSelectedGameObject(value, this); } }
    }
    public class AxisEventData : BaseEventData
    {
        public AxisEventData(EventSystem eventSystem) : base(eventSystem) { }
        public Vector2 moveVector { get; set; }
        public MoveDirection moveDir { get; set; }
    }
    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
        public BaseRaycaster module;
        public float distance, index;
        public int depth, sortingLayer, sortingOrder;
        public Vector3 worldPosition, worldNormal;
        public Vector2 screenPosition;
        public bool isValid { get { return module != null && gameObject != null; } }
        public void Clear() { this = new RaycastResult(); }
    }
    public class PointerEventData : BaseEventData
    {
        public enum InputButton { Left = 0, Right = 1, Middle = 2 }
        public enum FramePressState { Pressed, Released, PressedAndReleased, NotChanged }
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { eligibleForClick = false; pointerId = -1; }
        public GameObject pointerEnter { get; set; }
        public GameObject lastPress { get; private set; }
        public GameObject rawPointerPress { get; set; }
        GameObject m_Press;
        public GameObject pointerPress { get { return m_Press; } set { if (m_Press != value) { lastPress = m_Press; m_Press = value; } } }
        public GameObject pointerDrag { get; set; }
        public RaycastResult pointerCurrentRaycast { get; set; }
        public RaycastResult pointerPressRaycast { get; set; }
        public List<GameObject> hovered = new List<GameObject>();
        public bool eligibleForClick { get; set; }
        public int pointerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public Vector2 pressPosition { get; set; }
        public Vector3 worldPosition { get; set; }
        public Vector3 worldNormal { get; set; }
        public float clickTime { get; set; }
        public int clickCount { get; set; }
        public Vector2 scrollDelta { get; set; }
        public bool useDragThreshold { get; set; }
        public bool dragging { get; set; }
        public InputButton button { get; set; }
        public Camera enterEventCamera { get { return null; } }
        public Camera pressEventCamera { get { return null; } }
        public bool IsPointerMoving() { return delta.sqrMagnitude > 0; }
        public bool IsScrolling() { return scrollDelta.sqrMagnitude > 0; }
    }

    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);
        public static EventFunction<IPointerEnterHandler> pointerEnterHandler { get { return (h, d) => h.OnPointerEnter((PointerEventData)d); } }
        public static EventFunction<IPointerExitHandler> pointerExitHandler { get { return (h, d) => h.OnPointerExit((PointerEventData)d); } }
        public static EventFunction<IPointerDownHandler> pointerDownHandler { get { return (h, d) => h.OnPointerDown((PointerEventData)d); } }
        public static EventFunction<IPointerUpHandler> pointerUpHandler { get { return (h, d) => h.OnPointerUp((PointerEventData)d); } }
        public static EventFunction<IPointerClickHandler> pointerClickHandler { get { return (h, d) => h.OnPointerClick((PointerEventData)d); } }
        public static EventFunction<IInitializePotentialDragHandler> initializePotentialDrag { get { return (h, d) => h.OnInitializePotentialDrag((PointerEventData)d); } }
        public static EventFunction<IBeginDragHandler> beginDragHandler { get { return (h, d) => h.OnBeginDrag((PointerEventData)d); } }
        public static EventFunction<IDragHandler> dragHandler { get { return (h, d) => h.OnDrag((PointerEventData)d); } }
        public static EventFunction<IEndDragHandler> endDragHandler { get { return (h, d) => h.OnEndDrag((PointerEventData)d); } }
        public static EventFunction<IDropHandler> dropHandler { get { return (h, d) => h.OnDrop((PointerEventData)d); } }
        public static EventFunction<IScrollHandler> scrollHandler { get { return (h, d) => h.OnScroll((PointerEventData)d); } }
        public static EventFunction<IUpdateSelectedHandler> updateSelectedHandler { get { return (h, d) => h.OnUpdateSelected(d); } }
        public static EventFunction<ISelectHandler> selectHandler { get { return (h, d) => h.OnSelect(d); } }
        public static EventFunction<IDeselectHandler> deselectHandler { get { return (h, d) => h.OnDeselect(d); } }
        public static EventFunction<IMoveHandler> moveHandler { get { return (h, d) => h.OnMove((AxisEventData)d); } }
        public static EventFunction<ISubmitHandler> submitHandler { get { return (h, d) => h.OnSubmit(d); } }
        public static EventFunction<ICancelHandler> cancelHandler { get { return (h, d) => h.OnCancel(d); } }

        static bool Valid(Component c) { var b = c as Behaviour; return b == null || b.isActiveAndEnabled; }

        public static T ValidateEventData<T>(BaseEventData data) where T : class
        {
            if (!(data is T)) throw new ArgumentException("Invalid type: " + data.GetType() + " passed to event expecting " + typeof(T));
            return data as T;
        }
        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            if (target == null || !target.activeInHierarchy) return false;
            bool any = false;
            foreach (var c in target.m_Components.ToArray())
            {
                if (!(c is T) || !Valid(c) || c.m_Destroyed) continue;
                any = true;
                try { functor((T)(object)c, eventData); }
                catch (Exception e) { Debug.LogException(e); }
            }
            return any;
        }
        public static GameObject ExecuteHierarchy<T>(GameObject root, BaseEventData eventData, EventFunction<T> callbackFunction) where T : IEventSystemHandler
        {
            for (var t = root == null ? null : root.transform; t != null; t = t.parent)
                if (Execute(t.gameObject, eventData, callbackFunction)) return t.gameObject;
            return null;
        }
        public static bool CanHandleEvent<T>(GameObject go) where T : IEventSystemHandler
        {
            if (go == null || !go.activeInHierarchy) return false;
            foreach (var c in go.m_Components) if (c is T && Valid(c)) return true;
            return false;
        }
        public static GameObject GetEventHandler<T>(GameObject root) where T : IEventSystemHandler
        {
            for (var t = root == null ? null : root.transform; t != null; t = t.parent) if (CanHandleEvent<T>(t.gameObject)) return t.gameObject;
            return null;
        }
    }

    [RequireComponent(typeof(RectTransform))]
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected UIBehaviour() { }
        protected virtual void Awake() { }
        protected virtual void OnEnable() { }
        protected virtual void Start() { }
        protected virtual void OnDisable() { }
        protected virtual void OnDestroy() { }
        public virtual bool IsActive() { return isActiveAndEnabled; }
        protected virtual void OnValidate() { }
        protected virtual void Reset() { }
        protected virtual void OnRectTransformDimensionsChange() { }
        protected virtual void OnBeforeTransformParentChanged() { }
        protected virtual void OnTransformParentChanged() { }
        protected virtual void OnDidApplyAnimationProperties() { }
        protected virtual void OnCanvasGroupChanged() { }
        protected virtual void OnCanvasHierarchyChanged() { }
        public bool IsDestroyed() { return m_Destroyed; }
    }

    public class EventSystem : UIBehaviour
    {
        static EventSystem s_Current;
        public static EventSystem current { get { return Object.Alive(s_Current) ? s_Current : null; } set { s_Current = value; } }
        GameObject m_Selected;
        public GameObject firstSelectedGameObject { get; set; }
        public bool sendNavigationEvents { get; set; } = true;
        public int pixelDragThreshold { get; set; } = 5;
        public BaseInputModule currentInputModule { get { return GetComponent<BaseInputModule>(); } }
        public GameObject currentSelectedGameObject { get { return m_Selected; } }
        public GameObject lastSelectedGameObject { get; private set; }
        public bool alreadySelecting { get; private set; }
        public bool isFocused { get { return true; } }
        public void SetSelectedGameObject(GameObject selected) { SetSelectedGameObject(selected, new BaseEventData(this)); }
        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            if (alreadySelecting || selected == m_Selected) return;
            alreadySelecting = true;
            ExecuteEvents.Execute(m_Selected, pointer, ExecuteEvents.deselectHandler);
            lastSelectedGameObject = m_Selected; m_Selected = selected;
            ExecuteEvents.Execute(m_Selected, pointer, ExecuteEvents.selectHandler);
            alreadySelecting = false;
        }
        public bool IsPointerOverGameObject() { return Engine.s_PointerOverUI; }
        public bool IsPointerOverGameObject(int pointerId) { return Engine.s_PointerOverUI; }
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults) { raycastResults.Clear(); }
        protected override void OnEnable() { if (s_Current == null || !Object.Alive(s_Current)) s_Current = this; }
        protected override void OnDisable() { if (s_Current == this) s_Current = null; }
        public void UpdateModules() { }
    }

    public abstract class BaseInputModule : UIBehaviour
    {
        public virtual void Process() { }
        public virtual bool IsPointerOverGameObject(int pointerId) { return false; }
        public virtual bool ShouldActivateModule() { return true; }
        public virtual void ActivateModule() { }
        public virtual void DeactivateModule() { }
        public virtual void UpdateModule() { }
        public virtual bool IsModuleSupported() { return true; }
    }
    public abstract class PointerInputModule : BaseInputModule { }
    public class StandaloneInputModule : PointerInputModule
    {
        public string horizontalAxis { get; set; } = "Horizontal";
        public string verticalAxis { get; set; } = "Vertical";
        public string submitButton { get; set; } = "Submit";
        public string cancelButton { get; set; } = "Cancel";
        public float inputActionsPerSecond { get; set; } = 10;
        public bool forceModuleActive { get; set; }
    }
    public class TouchInputModule : PointerInputModule { public bool forceModuleActive { get; set; } }

    public abstract class BaseRaycaster : UIBehaviour
    {
        public abstract void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList);
        public abstract Camera eventCamera { get; }
        public virtual int sortOrderPriority { get { return int.MinValue; } }
        public virtual int renderOrderPriority { get { return int.MinValue; } }
    }
    public class PhysicsRaycaster : BaseRaycaster
    {
        public override Camera eventCamera { get { return GetComponent<Camera>(); } }
        public LayerMask eventMask { get; set; } = -1;
        public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList) { }
    }

    public enum EventTriggerType { PointerEnter = 0, PointerExit = 1, PointerDown = 2, PointerUp = 3, PointerClick = 4, Drag = 5, Drop = 6, Scroll = 7, UpdateSelected = 8, Select = 9, Deselect = 10, Move = 11, InitializePotentialDrag = 12, BeginDrag = 13, EndDrag = 14, Submit = 15, Cancel = 16 }

    public class EventTrigger : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler,
        IInitializePotentialDragHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, IDropHandler, IScrollHandler, IUpdateSelectedHandler,
        ISelectHandler, IDeselectHandler, IMoveHandler, ISubmitHandler, ICancelHandler
    {
        [Serializable] public class TriggerEvent : UnityEvent<BaseEventData> { }
        [Serializable] public class Entry { public EventTriggerType eventID = EventTriggerType.PointerClick; public TriggerEvent callback = new TriggerEvent(); }
        [SerializeField] List<Entry> m_Delegates;
        protected EventTrigger() { }
        public List<Entry> triggers { get { if (m_Delegates == null) m_Delegates = new List<Entry>(); return m_Delegates; } set { m_Delegates = value; } }
        public List<Entry> delegates { get { return triggers; } set { triggers = value; } }
        void Run(EventTriggerType id, BaseEventData data) { foreach (var e in triggers.ToArray()) if (e.eventID == id && e.callback != null) e.callback.Invoke(data); }
        public virtual void OnPointerEnter(PointerEventData eventData) { Run(EventTriggerType.PointerEnter, eventData); }
        public virtual void OnPointerExit(PointerEventData eventData) { Run(EventTriggerType.PointerExit, eventData); }
        public virtual void OnDrag(PointerEventData eventData) { Run(EventTriggerType.Drag, eventData); }
        public virtual void OnDrop(PointerEventData eventData) { Run(EventTriggerType.Drop, eventData); }
        public virtual void OnPointerDown(PointerEventData eventData) { Run(EventTriggerType.PointerDown, eventData); }
        public virtual void OnPointerUp(PointerEventData eventData) { Run(EventTriggerType.PointerUp, eventData); }
        public virtual void OnPointerClick(PointerEventData eventData) { Run(EventTriggerType.PointerClick, eventData); }
        public virtual void OnSelect(BaseEventData eventData) { Run(EventTriggerType.Select, eventData); }
        public virtual void OnDeselect(BaseEventData eventData) { Run(EventTriggerType.Deselect, eventData); }
        public virtual void OnScroll(PointerEventData eventData) { Run(EventTriggerType.Scroll, eventData); }
        public virtual void OnMove(AxisEventData eventData) { Run(EventTriggerType.Move, eventData); }
        public virtual void OnUpdateSelected(BaseEventData eventData) { Run(EventTriggerType.UpdateSelected, eventData); }
        public virtual void OnInitializePotentialDrag(PointerEventData eventData) { Run(EventTriggerType.InitializePotentialDrag, eventData); }
        public virtual void OnBeginDrag(PointerEventData eventData) { Run(EventTriggerType.BeginDrag, eventData); }
        public virtual void OnEndDrag(PointerEventData eventData) { Run(EventTriggerType.EndDrag, eventData); }
        public virtual void OnSubmit(BaseEventData eventData) { Run(EventTriggerType.Submit, eventData); }
        public virtual void OnCancel(BaseEventData eventData) { Run(EventTriggerType.Cancel, eventData); }
    }
}

namespace UnityEngine
{
    public static partial class Engine
    {
        internal static bool s_PointerOverUI;

        static Vector2 ScreenPos(GameObject go)
        {
            var p = go.transform.position;
            return new Vector2(p.x, p.y);
        }

        static PointerEventData NewPointer(GameObject go)
        {
            var pos = ScreenPos(go);
            var ped = new PointerEventData(EventSystem.current)
            {
                position = pos, pressPosition = pos, button = PointerEventData.InputButton.Left, pointerId = -1,
                clickCount = 1, clickTime = Time.unscaledTime, eligibleForClick = true, useDragThreshold = true,
            };
            ped.pointerCurrentRaycast = new RaycastResult { gameObject = go, screenPosition = pos };
            ped.pointerPressRaycast = ped.pointerCurrentRaycast;
            ped.pointerEnter = go;
            return ped;
        }

        /// <summary>Stand-in only: a pointer click on the object, as Unity's input module does it: pointer enter, down
        /// (first handler up the hierarchy), up, click (Button.onClick, Toggle, EventTrigger, IPointerClickHandler ...), exit;
        /// plus OnMouseDown/OnMouseUp/OnMouseUpAsButton for objects with a collider. Returns false when the object is
        /// missing or inactive, or nothing handled the click.</summary>
        public static bool Click(GameObject go)
        {
            if (go == null || !go.activeInHierarchy) return false;
            bool handled = false;
            s_PointerOverUI = go.transform is RectTransform;
            try
            {
                var ped = NewPointer(go);
                ExecuteEvents.ExecuteHierarchy(go, ped, ExecuteEvents.pointerEnterHandler);
                var press = ExecuteEvents.ExecuteHierarchy(go, ped, ExecuteEvents.pointerDownHandler);
                var clickHandler = ExecuteEvents.GetEventHandler<IPointerClickHandler>(go);
                if (press == null) press = clickHandler;
                ped.pointerPress = press; ped.rawPointerPress = go;
                if (press != null) ExecuteEvents.Execute(press, ped, ExecuteEvents.pointerUpHandler);
                if (clickHandler != null && press == clickHandler && ped.eligibleForClick) handled |= ExecuteEvents.Execute(clickHandler, ped, ExecuteEvents.pointerClickHandler);
                handled |= press != null;
                ExecuteEvents.ExecuteHierarchy(go, ped, ExecuteEvents.pointerExitHandler);
                if (go.activeInHierarchy && go.GetComponent<Collider>() != null)
                {
                    foreach (var m in new[] { "OnMouseDown", "OnMouseUp", "OnMouseUpAsButton" })
                        foreach (var c in go.m_Components.ToArray())
                        {
                            var mb = c as MonoBehaviour; if (mb == null || mb.m_Destroyed) continue;
                            var mi = FindMethod(mb.GetType(), m, 0); if (mi == null) continue;
                            handled = true; Safe(() => mi.Invoke(mb, null));
                        }
                }
            }
            finally { s_PointerOverUI = false; }
            return handled;
        }

        /// <summary>Stand-in only: a drag of the pointer by delta (screen pixels) starting on the object, in steps:
        /// pointer down, initialize-potential-drag, begin drag, drag, end drag, drop, pointer up (no click).</summary>
        public static bool Drag(GameObject go, Vector2 delta, int steps = 5)
        {
            if (go == null || !go.activeInHierarchy) return false;
            s_PointerOverUI = go.transform is RectTransform;
            try
            {
                var ped = NewPointer(go);
                var press = ExecuteEvents.ExecuteHierarchy(go, ped, ExecuteEvents.pointerDownHandler);
                ped.pointerPress = press; ped.rawPointerPress = go;
                var drag = ExecuteEvents.GetEventHandler<IDragHandler>(go);
                ped.pointerDrag = drag;
                if (drag != null) ExecuteEvents.Execute(drag, ped, ExecuteEvents.initializePotentialDrag);
                ped.eligibleForClick = false; ped.dragging = true;
                ped.delta = delta / Math.Max(1, steps);
                if (drag != null) ExecuteEvents.Execute(drag, ped, ExecuteEvents.beginDragHandler);
                for (int i = 0; i < Math.Max(1, steps); i++)
                {
                    ped.position += ped.delta;
                    if (drag != null) ExecuteEvents.Execute(drag, ped, ExecuteEvents.dragHandler);
                }
                if (press != null) ExecuteEvents.Execute(press, ped, ExecuteEvents.pointerUpHandler);
                if (drag != null) ExecuteEvents.Execute(drag, ped, ExecuteEvents.endDragHandler);
                ExecuteEvents.ExecuteHierarchy(go, ped, ExecuteEvents.dropHandler);
                ped.dragging = false;
                return drag != null || press != null;
            }
            finally { s_PointerOverUI = false; }
        }

        /// <summary>Stand-in only: a swipe with the mouse/finger from one screen point to another (pixels, origin bottom-left):
        /// button down at from (one frame), moves over the given frames, button up at to (one frame). Runs those frames.</summary>
        public static void Swipe(Vector2 from, Vector2 to, int frames = 4, float dt = 1f / 30f)
        {
            Input.SetMousePosition(from); Input.SetMouseButtonDown(0);
            Input.SetTouches(new Touch { fingerId = 0, position = from, phase = TouchPhase.Began, tapCount = 1 });
            Tick(dt);
            Vector2 prev = from;
            for (int i = 1; i <= Math.Max(1, frames); i++)
            {
                var p = Vector2.Lerp(from, to, (float)i / Math.Max(1, frames));
                Input.SetMousePosition(p);
                Input.SetTouches(new Touch { fingerId = 0, position = p, deltaPosition = p - prev, deltaTime = dt, phase = TouchPhase.Moved, tapCount = 1 });
                prev = p;
                Tick(dt);
            }
            Input.SetMouseButtonUp(0);
            Input.SetTouches(new Touch { fingerId = 0, position = to, phase = TouchPhase.Ended, tapCount = 1 });
            Tick(dt);
        }

        /// <summary>Stand-in only: types text into the InputField on the object (or its first child that has one):
        /// the field gets focus, its text becomes the given text (onValueChanged), then editing ends (onEndEdit).</summary>
        public static bool Type(GameObject go, string text)
        {
            if (go == null || !go.activeInHierarchy) return false;
            var field = go.GetComponentInChildren<InputField>();
            if (field == null || !field.IsInteractable()) return false;
            if (EventSystem.current != null) EventSystem.current.SetSelectedGameObject(field.gameObject);
            field.ActivateInputField();
            field.text = text;
            field.DeactivateInputField();
            try { field.onEndEdit.Invoke(field.text); } catch (Exception e) { Debug.LogException(e); }
            return true;
        }

        /// <summary>Stand-in only: the object at a path from the scene roots ("Canvas/Panel/Button"), active or not.</summary>
        public static GameObject FindPath(string path)
        {
            var parts = (path ?? "").Trim('/').Split('/');
            foreach (var r in Roots())
                if (r.m_Name == parts[0])
                {
                    var t = parts.Length == 1 ? r.m_Transform : r.m_Transform.Find(string.Join("/", parts, 1, parts.Length - 1));
                    if (t != null) return t.m_GameObject;
                }
            return null;
        }
    }
}
