// Stand-in for Unity's UnityEngine.EventSystems (handler interfaces, event data, ExecuteEvents, EventSystem, UIBehaviour)
// and the stand-in-only pointer entry points Engine.Click / Engine.Type that play the user's part.
using System;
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
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IUpdateSelectedHandler : IEventSystemHandler { void OnUpdateSelected(BaseEventData eventData); }
    public interface ISelectHandler : IEventSystemHandler { void OnSelect(BaseEventData eventData); }
    public interface IDeselectHandler : IEventSystemHandler { void OnDeselect(BaseEventData eventData); }

    /// <summary>
    /// This class is empty, unlike Unity's AbstractEventData, which has used, Use() and Reset(), so
    /// handlers here cannot mark an event as used.
    /// </summary>
    public abstract class AbstractEventData { }
    public class BaseEventData : AbstractEventData
    {
        readonly EventSystem m_EventSystem;
        public BaseEventData(EventSystem eventSystem) { m_EventSystem = eventSystem; }
    }
    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
        public Vector2 screenPosition;
    }
    public class PointerEventData : BaseEventData
    {
        /// <summary>
        /// Only the left button exists here, while Unity's InputButton also has Right and Middle,
        /// so code that names those will not compile against this stub.
        /// </summary>
        public enum InputButton { Left = 0 }
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { eligibleForClick = false; pointerId = -1; }
        public GameObject pointerEnter { get; set; }
        public GameObject lastPress { get; private set; }
        public GameObject rawPointerPress { get; set; }
        GameObject m_Press;
        public GameObject pointerPress { get { return m_Press; } set { if (m_Press != value) { lastPress = m_Press; m_Press = value; } } }
        public RaycastResult pointerCurrentRaycast { get; set; }
        public RaycastResult pointerPressRaycast { get; set; }
        public bool eligibleForClick { get; set; }
        public int pointerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public Vector2 pressPosition { get; set; }
        public float clickTime { get; set; }
        public int clickCount { get; set; }
        public bool useDragThreshold { get; set; }
        public InputButton button { get; set; }
    }

    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);
        public static EventFunction<IPointerEnterHandler> pointerEnterHandler { get { return (h, d) => h.OnPointerEnter((PointerEventData)d); } }
        public static EventFunction<IPointerExitHandler> pointerExitHandler { get { return (h, d) => h.OnPointerExit((PointerEventData)d); } }
        public static EventFunction<IPointerDownHandler> pointerDownHandler { get { return (h, d) => h.OnPointerDown((PointerEventData)d); } }
        public static EventFunction<IPointerUpHandler> pointerUpHandler { get { return (h, d) => h.OnPointerUp((PointerEventData)d); } }
        public static EventFunction<IPointerClickHandler> pointerClickHandler { get { return (h, d) => h.OnPointerClick((PointerEventData)d); } }
        public static EventFunction<ISelectHandler> selectHandler { get { return (h, d) => h.OnSelect(d); } }
        public static EventFunction<IDeselectHandler> deselectHandler { get { return (h, d) => h.OnDeselect(d); } }

        static bool Valid(Component c) { var b = c as Behaviour; return b == null || b.isActiveAndEnabled; }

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
    }

    public class EventSystem : UIBehaviour
    {
        static EventSystem s_Current;
        public static EventSystem current { get { return Object.Alive(s_Current) ? s_Current : null; } set { s_Current = value; } }
        GameObject m_Selected;
        public GameObject lastSelectedGameObject { get; private set; }
        public bool alreadySelecting { get; private set; }
        public void SetSelectedGameObject(GameObject selected) { SetSelectedGameObject(selected, new BaseEventData(this)); }
        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            // A nested call made while a selection is already running returns silently here,
            // whereas Unity logs an error before it returns.
            if (alreadySelecting || selected == m_Selected) return;
            alreadySelecting = true;
            ExecuteEvents.Execute(m_Selected, pointer, ExecuteEvents.deselectHandler);
            lastSelectedGameObject = m_Selected; m_Selected = selected;
            ExecuteEvents.Execute(m_Selected, pointer, ExecuteEvents.selectHandler);
            alreadySelecting = false;
        }
        protected override void OnEnable() { if (s_Current == null || !Object.Alive(s_Current)) s_Current = this; }
        /// <summary>
        /// Disabling the current system leaves current null even when another EventSystem is
        /// enabled; Unity keeps a list of enabled systems and falls back to the next one.
        /// </summary>
        protected override void OnDisable() { if (s_Current == this) s_Current = null; }
    }
}

namespace UnityEngine
{
    public static partial class Engine
    {
        internal static bool s_PointerOverUI;

        /// <summary>
        /// The transform's x and y serve as the screen position, with no camera projection, unlike
        /// Unity's input module, which reports the pointer's real screen coordinates.
        /// </summary>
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
        /// (first handler up the hierarchy), up, click (Button.onClick, Toggle, IPointerClickHandler ...), exit;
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
                // On a press, Unity's input module also clears the selection when the pressed
                // object's select handler differs from the selected object; here the selection is
                // left as it is.
                var press = ExecuteEvents.ExecuteHierarchy(go, ped, ExecuteEvents.pointerDownHandler);
                var clickHandler = ExecuteEvents.GetEventHandler<IPointerClickHandler>(go);
                if (press == null) press = clickHandler;
                ped.pointerPress = press; ped.rawPointerPress = go;
                if (press != null) ExecuteEvents.Execute(press, ped, ExecuteEvents.pointerUpHandler);
                if (clickHandler != null && press == clickHandler && ped.eligibleForClick) handled |= ExecuteEvents.Execute(clickHandler, ped, ExecuteEvents.pointerClickHandler);
                handled |= press != null;
                // Exit is sent straight after the click, so the pointer never stays over the
                // object; in Unity, exit comes only when the pointer moves away.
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

        /// <summary>Stand-in only: a tap at one screen point: button down, one frame held without moving, button up.</summary>
        public static void Tap(Vector2 at)
        {
            Swipe(at, at, 1);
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
    }
}
