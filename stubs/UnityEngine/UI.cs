// Stand-in for Unity's uGUI (UnityEngine.UI): the components hold their values and run their events
// (Button.onClick, Toggle, Slider, InputField, ScrollRect drags); nothing is drawn and layout is not computed.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, MiddleLeft = 3, MiddleCenter }
    public enum HorizontalWrapMode { Wrap }
}

namespace UnityEngine.UI
{
    [RequireComponent(typeof(CanvasRenderer))]
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] protected Material m_Material;
        [SerializeField] Color m_Color = Color.white;
        [SerializeField] bool m_RaycastTarget = true;
        /// <summary>
        /// Builds a new Material on every read, so two reads never give the same object; Unity
        /// returns one cached default material.
        /// </summary>
        public static Material defaultGraphicMaterial { get { return new Material(Shader.Find("UI/Default")); } }
        public virtual Color color { get { return m_Color; } set { m_Color = value; SetVerticesDirty(); } }
        public virtual bool raycastTarget { get { return m_RaycastTarget; } set { m_RaycastTarget = value; } }
        public virtual Material material { get { return m_Material != null ? m_Material : defaultMaterial; } set { m_Material = value; SetMaterialDirty(); } }
        public virtual Material defaultMaterial { get { return defaultGraphicMaterial; } }
        public RectTransform rectTransform { get { return transform as RectTransform; } }
        public CanvasRenderer canvasRenderer { get { var c = GetComponent<CanvasRenderer>(); return c != null ? c : gameObject.AddComponent<CanvasRenderer>(); } }
        public virtual void SetAllDirty() { SetLayoutDirty(); SetVerticesDirty(); SetMaterialDirty(); }
        /// <summary>
        /// The dirty calls do nothing in this stub; in Unity they queue a layout, geometry or
        /// material rebuild for the canvas.
        /// </summary>
        public virtual void SetLayoutDirty() { }
        public virtual void SetVerticesDirty() { }
        public virtual void SetMaterialDirty() { }
        public virtual void SetNativeSize() { }
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        [SerializeField] protected string m_Text = "";
        [SerializeField] int m_FontSize = 14;
        [SerializeField] TextAnchor m_Alignment;
        [SerializeField] bool m_RichText = true;
        [SerializeField] float m_LineSpacing = 1f;
        [SerializeField] HorizontalWrapMode m_HOverflow;
        protected Text() { }
        public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; SetVerticesDirty(); } }
        public TextAnchor alignment { get { return m_Alignment; } set { m_Alignment = value; } }

        // Rough metrics (no font): ASCII half the font size wide, other characters a full em; lines of 1.15 em.
        static float CharWidth(char c, int size) { return c < 128 ? size * 0.55f : size; }
        internal string Plain() { return m_RichText ? System.Text.RegularExpressions.Regex.Replace(m_Text, "<[^>]+>", "") : m_Text; }
        public virtual float preferredWidth
        {
            get { float best = 0; foreach (var line in Plain().Split('\n')) { float w = 0; foreach (var ch in line) w += CharWidth(ch, m_FontSize); best = Math.Max(best, w); } return best; }
        }
        public virtual float preferredHeight
        {
            get
            {
                float width = rectTransform != null ? rectTransform.rect.width : 0; int lines = 0;
                foreach (var line in Plain().Split('\n'))
                {
                    float w = 0; int n = 1;
                    foreach (var ch in line) { w += CharWidth(ch, m_FontSize); if (m_HOverflow == HorizontalWrapMode.Wrap && width > 0 && w > width) { n++; w = CharWidth(ch, m_FontSize); } }
                    lines += n;
                }
                return lines * m_FontSize * 1.15f * m_LineSpacing;
            }
        }
        public override string ToString() { return m_Text; }
    }


    public class Image : MaskableGraphic
    {
        [SerializeField] Sprite m_Sprite;
        [NonSerialized] Sprite m_OverrideSprite;
        [SerializeField] float m_FillAmount = 1f;
        protected Image() { }
        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; SetAllDirty(); } }
        public Sprite overrideSprite { get { return m_OverrideSprite != null ? m_OverrideSprite : m_Sprite; } set { m_OverrideSprite = value; } }
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }
        /// <summary>
        /// Divides by a fixed 100, whereas Unity divides the sprite's pixels per unit by the
        /// canvas's reference pixels per unit.
        /// </summary>
        public float pixelsPerUnit { get { return overrideSprite != null ? overrideSprite.pixelsPerUnit / 100f : 1f; } }
        public override void SetNativeSize()
        {
            var s = overrideSprite;
            if (s != null && rectTransform != null) { rectTransform.anchorMax = rectTransform.anchorMin; rectTransform.sizeDelta = new Vector2(s.rect.width, s.rect.height) / pixelsPerUnit; }
        }
    }

    [Serializable]
    public struct Navigation
    {
        [Flags] public enum Mode { None = 0, Automatic = 3 }
        public Mode mode { get; set; }
        public static Navigation defaultNavigation { get { return new Navigation { mode = Mode.Automatic }; } }
    }

    public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler, ISelectHandler, IDeselectHandler
    {
        [SerializeField] bool m_Interactable = true;
        [SerializeField] Graphic m_TargetGraphic;
        [SerializeField] Navigation m_Navigation = Navigation.defaultNavigation;
        [NonSerialized] bool m_Pressed, m_Hover;
        protected Selectable() { }
        public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }
        public Image image { get { return m_TargetGraphic as Image; } set { m_TargetGraphic = value; } }
        public Navigation navigation { get { return m_Navigation; } set { m_Navigation = value; } }
        // Like Unity: a CanvasGroup above with interactable false makes the selectable not interactable.
        public virtual bool IsInteractable()
        {
            if (!m_Interactable) return false;
            for (var t = transform; t != null; t = t.parent)
            {
                var g = t.GetComponent<CanvasGroup>();
                if (g != null) { if (!g.interactable) return false; if (g.ignoreParentGroups) break; }
            }
            return true;
        }
        protected override void Awake() { if (m_TargetGraphic == null) m_TargetGraphic = GetComponent<Graphic>(); }
        protected override void OnEnable() { }
        protected override void OnDisable() { m_Pressed = false; m_Hover = false; }
        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            if (IsInteractable() && navigation.mode != Navigation.Mode.None && EventSystem.current != null) EventSystem.current.SetSelectedGameObject(gameObject, eventData);
            m_Pressed = true;
        }
        public virtual void OnPointerUp(PointerEventData eventData) { if (eventData.button == PointerEventData.InputButton.Left) m_Pressed = false; }
        public virtual void OnPointerEnter(PointerEventData eventData) { m_Hover = true; }
        public virtual void OnPointerExit(PointerEventData eventData) { m_Hover = false; }
        public virtual void OnSelect(BaseEventData eventData) { }
        public virtual void OnDeselect(BaseEventData eventData) { }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        [SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
        protected Button() { }
        public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }
        void Press() { if (!IsActive() || !IsInteractable()) return; m_OnClick.Invoke(); }
        /// <summary>
        /// A null eventData counts as a left click and presses the button, as in Toggle below;
        /// Unity reads eventData.button and so throws a NullReferenceException on null.
        /// </summary>
        public virtual void OnPointerClick(PointerEventData eventData) { if (eventData != null && eventData.button != PointerEventData.InputButton.Left) return; Press(); }
    }

    public class ToggleGroup : UIBehaviour
    {
        [SerializeField] bool m_AllowSwitchOff;
        [NonSerialized] readonly List<Toggle> m_Toggles = new List<Toggle>();
        protected ToggleGroup() { }
        public bool allowSwitchOff { get { return m_AllowSwitchOff; } set { m_AllowSwitchOff = value; } }
        /// <summary>
        /// Does not check that the toggle is registered; Unity's ToggleGroup throws an
        /// ArgumentException for a toggle outside the group.
        /// </summary>
        public void NotifyToggleOn(Toggle toggle) { foreach (var t in m_Toggles.ToArray()) if (t != toggle) t.isOn = false; }
        public void UnregisterToggle(Toggle toggle) { m_Toggles.Remove(toggle); }
        public void RegisterToggle(Toggle toggle) { if (!m_Toggles.Contains(toggle)) m_Toggles.Add(toggle); }
        public bool AnyTogglesOn() { return m_Toggles.Find(t => t.isOn) != null; }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }
        [SerializeField] ToggleGroup m_Group;
        [SerializeField] bool m_IsOn;
        public Graphic graphic;
        public ToggleEvent onValueChanged = new ToggleEvent();
        protected Toggle() { }
        public bool isOn { get { return m_IsOn; } set { Set(value, true); } }
        void Set(bool value, bool sendCallback)
        {
            if (m_IsOn == value) return;
            m_IsOn = value;
            if (m_Group != null && IsActive() && (m_IsOn || (!m_Group.AnyTogglesOn() && !m_Group.allowSwitchOff))) { m_IsOn = true; m_Group.NotifyToggleOn(this); }
            // The graphic's alpha is set at once; Unity cross-fades it unless the toggle
            // transition is None.
            if (graphic != null) graphic.canvasRenderer.SetAlpha(m_IsOn ? 1f : 0f);
            if (sendCallback) onValueChanged.Invoke(m_IsOn);
        }
        protected override void OnEnable() { base.OnEnable(); if (m_Group != null) { m_Group.RegisterToggle(this); if (m_IsOn) m_Group.NotifyToggleOn(this); } }
        protected override void OnDisable() { if (m_Group != null) m_Group.UnregisterToggle(this); base.OnDisable(); }
        void InternalToggle() { if (!IsActive() || !IsInteractable()) return; isOn = !isOn; }
        public virtual void OnPointerClick(PointerEventData eventData) { if (eventData != null && eventData.button != PointerEventData.InputButton.Left) return; InternalToggle(); }
    }

    public class Slider : Selectable, IDragHandler
    {
        public enum Direction { LeftToRight, RightToLeft, BottomToTop }
        [Serializable] public class SliderEvent : UnityEvent<float> { }
        [SerializeField] RectTransform m_FillRect;
        [SerializeField] Direction m_Direction;
        [SerializeField] float m_MinValue, m_MaxValue = 1f, m_Value;
        [SerializeField] bool m_WholeNumbers;
        [SerializeField] SliderEvent m_OnValueChanged = new SliderEvent();
        protected Slider() { }
        public RectTransform fillRect { get { return m_FillRect; } set { m_FillRect = value; } }
        public virtual float value { get { return m_WholeNumbers ? Mathf.Round(m_Value) : m_Value; } set { Set(value, true); } }
        public float normalizedValue { get { return Mathf.Approximately(m_MinValue, m_MaxValue) ? 0 : Mathf.InverseLerp(m_MinValue, m_MaxValue, value); } set { value = Mathf.Lerp(m_MinValue, m_MaxValue, value); } }
        protected virtual void Set(float input, bool sendCallback)
        {
            float v = Mathf.Clamp(input, Math.Min(m_MinValue, m_MaxValue), Math.Max(m_MinValue, m_MaxValue));
            if (m_WholeNumbers) v = Mathf.Round(v);
            if (m_Value == v) return;
            // Only the stored value changes: fillRect is never resized, while Unity moves the
            // fill's anchors to match the value.
            m_Value = v;
            if (sendCallback) m_OnValueChanged.Invoke(v);
        }
        /// <summary>
        /// Moves the value by the drag delta over the slider's length: a 50 pixel drag across a 200
        /// wide left-to-right slider adds 0.25 to normalizedValue. Unity instead places the value
        /// where the pointer lies in the handle area, and drags only with the left button.
        /// </summary>
        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!IsActive() || !IsInteractable()) return;
            var rt = transform as RectTransform; float size = rt == null ? 100 : (m_Direction == Direction.LeftToRight || m_Direction == Direction.RightToLeft ? rt.rect.width : rt.rect.height);
            float d = m_Direction == Direction.LeftToRight ? eventData.delta.x : m_Direction == Direction.RightToLeft ? -eventData.delta.x : m_Direction == Direction.BottomToTop ? eventData.delta.y : -eventData.delta.y;
            normalizedValue = normalizedValue + d / Math.Max(1f, size);
        }
    }

    public class InputField : Selectable, IPointerClickHandler, IUpdateSelectedHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public enum ContentType { Standard, Password = 7 }
        public enum InputType { Standard, Password = 2 }
        public enum LineType { SingleLine }
        public delegate char OnValidateInput(string text, int charIndex, char addedChar);
        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        [SerializeField] protected Text m_TextComponent;
        [SerializeField] protected Graphic m_Placeholder;
        [SerializeField] protected string m_Text = "";
        [SerializeField] int m_CharacterLimit;
        [SerializeField] ContentType m_ContentType;
        [SerializeField] LineType m_LineType;
        [SerializeField] bool m_ReadOnly;
        [SerializeField] SubmitEvent m_OnEndEdit = new SubmitEvent();
        [SerializeField] OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        [NonSerialized] bool m_Focused;
        protected InputField() { }
        public Text textComponent { get { return m_TextComponent; } set { m_TextComponent = value; } }
        public Graphic placeholder { get { return m_Placeholder; } set { m_Placeholder = value; } }
        public InputType inputType { get; set; }
        public char asteriskChar { get; set; } = '*';
        public OnValidateInput onValidateInput { get; set; }
        public SubmitEvent onEndEdit { get { return m_OnEndEdit; } set { m_OnEndEdit = value; } }
        public string text
        {
            get { return m_Text; }
            set
            {
                var v = value ?? "";
                if (m_LineType == LineType.SingleLine) v = v.Replace("\n", "").Replace("\t", "");
                if (onValidateInput != null) { var sb = new System.Text.StringBuilder(); foreach (var ch in v) { char c = onValidateInput(sb.ToString(), sb.Length, ch); if (c != 0) sb.Append(c); } v = sb.ToString(); }
                if (m_CharacterLimit > 0 && v.Length > m_CharacterLimit) v = v.Substring(0, m_CharacterLimit);
                if (m_Text == v) return;
                m_Text = v;
                UpdateLabel();
                m_OnValueChanged.Invoke(m_Text);
            }
        }
        void UpdateLabel()
        {
            if (m_TextComponent != null) m_TextComponent.text = m_ContentType == ContentType.Password || inputType == InputType.Password ? new string(asteriskChar, m_Text.Length) : m_Text;
            if (m_Placeholder != null) m_Placeholder.enabled = string.IsNullOrEmpty(m_Text);
        }
        protected override void OnEnable() { base.OnEnable(); UpdateLabel(); }
        public void ActivateInputField() { if (!m_ReadOnly && IsInteractable()) m_Focused = true; }
        public void DeactivateInputField() { m_Focused = false; }
        public override void OnSelect(BaseEventData eventData) { base.OnSelect(eventData); ActivateInputField(); }
        public override void OnDeselect(BaseEventData eventData) { DeactivateInputField(); base.OnDeselect(eventData); }
        /// <summary>
        /// Any button, and a null eventData, activate the field; Unity's InputField reacts only to
        /// the left button.
        /// </summary>
        public virtual void OnPointerClick(PointerEventData eventData) { ActivateInputField(); }
        /// <summary>
        /// Empty, so no key is ever read while focused and text changes only through the text
        /// property; Unity processes keyboard input here.
        /// </summary>
        public virtual void OnUpdateSelected(BaseEventData eventData) { }
        public virtual void OnBeginDrag(PointerEventData eventData) { }
        public virtual void OnDrag(PointerEventData eventData) { }
        public virtual void OnEndDrag(PointerEventData eventData) { }
    }

    public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        [Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }
        [SerializeField] RectTransform m_Content, m_Viewport;
        [SerializeField] bool m_Horizontal = true, m_Vertical = true;
        [SerializeField] ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();
        [NonSerialized] bool m_Dragging;
        protected ScrollRect() { }
        public RectTransform content { get { return m_Content; } set { m_Content = value; } }
        protected RectTransform viewRect { get { return m_Viewport != null ? m_Viewport : transform as RectTransform; } }

        // Content bounds in the view's space, from the content's position and rectangle (no rotation or scale).
        void Bounds(out Rect view, out Rect cont)
        {
            view = viewRect != null ? viewRect.rect : new Rect();
            var r = m_Content != null ? m_Content.rect : new Rect();
            Vector3 p = m_Content != null && viewRect != null ? viewRect.InverseTransformPoint(m_Content.position) : Vector3.zero;
            cont = new Rect(p.x + r.x, p.y + r.y, r.width, r.height);
        }
        float GetNormalized(int axis)
        {
            Rect view, cont; Bounds(out view, out cont);
            float vs = axis == 0 ? view.width : view.height, cs = axis == 0 ? cont.width : cont.height;
            float vmin = axis == 0 ? view.xMin : view.yMin, cmin = axis == 0 ? cont.xMin : cont.yMin;
            if (cs <= vs) return vmin > cmin ? 1 : 0;
            return (vmin - cmin) / (cs - vs);
        }
        void SetNormalized(float value, int axis)
        {
            if (m_Content == null) return;
            Rect view, cont; Bounds(out view, out cont);
            float vs = axis == 0 ? view.width : view.height, cs = axis == 0 ? cont.width : cont.height;
            float vmin = axis == 0 ? view.xMin : view.yMin, cmin = axis == 0 ? cont.xMin : cont.yMin;
            float offset = (vmin - value * (cs - vs)) - cmin;
            var lp = m_Content.localPosition; lp[axis] += offset;
            // onValueChanged fires right away, here and in SetContentAnchoredPosition; Unity
            // raises it later, in the ScrollRect's LateUpdate, once the position has changed.
            if (Math.Abs(offset) > 0.01f) { m_Content.localPosition = lp; m_OnValueChanged.Invoke(normalizedPosition); }
        }
        public float horizontalNormalizedPosition { get { return GetNormalized(0); } set { SetNormalized(value, 0); } }
        public float verticalNormalizedPosition { get { return GetNormalized(1); } set { SetNormalized(value, 1); } }
        public Vector2 normalizedPosition { get { return new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); } set { SetNormalized(value.x, 0); SetNormalized(value.y, 1); } }
        protected virtual void SetContentAnchoredPosition(Vector2 position)
        {
            if (m_Content == null) return;
            if (!m_Horizontal) position.x = m_Content.anchoredPosition.x;
            if (!m_Vertical) position.y = m_Content.anchoredPosition.y;
            if (position != m_Content.anchoredPosition) { m_Content.anchoredPosition = position; m_OnValueChanged.Invoke(normalizedPosition); }
        }
        public virtual void OnBeginDrag(PointerEventData eventData) { if (IsActive()) m_Dragging = true; }
        /// <summary>
        /// Adds the raw pointer delta with no clamping, elasticity or inertia. Unity's ScrollRect
        /// drags only with the left button and limits the content according to its movement type.
        /// </summary>
        public virtual void OnDrag(PointerEventData eventData) { if (m_Dragging && IsActive() && m_Content != null) SetContentAnchoredPosition(m_Content.anchoredPosition + eventData.delta); }
        public virtual void OnEndDrag(PointerEventData eventData) { m_Dragging = false; }
    }

    public abstract class LayoutGroup : UIBehaviour { }
    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup { }
    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        protected HorizontalLayoutGroup() { }
    }
    public class LayoutElement : UIBehaviour
    {
        [SerializeField] float m_PreferredWidth = -1, m_PreferredHeight = -1;
        protected LayoutElement() { }
        public virtual float preferredWidth { get { return m_PreferredWidth; } set { m_PreferredWidth = value; } }
        public virtual float preferredHeight { get { return m_PreferredHeight; } set { m_PreferredHeight = value; } }
    }

    public abstract class BaseMeshEffect : UIBehaviour
    {
        protected BaseMeshEffect() { }
    }
    public class Shadow : BaseMeshEffect
    {
        [SerializeField] Color m_EffectColor = new Color(0f, 0f, 0f, 0.5f);
        protected Shadow() { }
        public Color effectColor { get { return m_EffectColor; } set { m_EffectColor = value; } }
    }
    public class Outline : Shadow { protected Outline() { } }

}
