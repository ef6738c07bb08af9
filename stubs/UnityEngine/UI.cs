// Stand-in for Unity's UI, events, event system and scenes (UnityEngine.UI, UnityEngine.Events,
// UnityEngine.EventSystems, UnityEngine.SceneManagement): components keep their values; the host
// feeds pointer events through EventSystem.current (a click reaches a GameObject's handlers).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public class UnityEvent
    {
        private readonly List<UnityAction> _listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => _listeners.Add(call);
        public void RemoveAllListeners() => _listeners.Clear();
        public void Invoke() { foreach (var l in _listeners.ToList()) l(); }
    }
    public class UnityEvent<T0>
    {
        private readonly List<UnityAction<T0>> _listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => _listeners.Add(call);
        public void RemoveAllListeners() => _listeners.Clear();
        public void Invoke(T0 arg) { foreach (var l in _listeners.ToList()) l(arg); }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

    public class BaseEventData { }
    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) { }
        public Vector2 position { get; set; }
        public Vector2 pressPosition { get; set; }
        public Vector2 delta { get; set; }
        public GameObject pointerPress { get; set; }
        public bool dragging { get; set; }
    }

    /// <summary>The host presses, drags and releases on a GameObject; its handlers get the events.</summary>
    public class EventSystem : Behaviour
    {
        private static EventSystem _current;
        /// <summary>
        /// Reading current when none exists makes a new GameObject with an EventSystem, whereas
        /// Unity returns null until one is in the scene.
        /// </summary>
        public static EventSystem current { get => _current != null ? _current : _current = new GameObject("EventSystem").AddComponent<EventSystem>(); set => _current = value; }
        private static void Execute<T>(GameObject target, Action<T> call) where T : IEventSystemHandler
        {
            if (target == null || !target.activeInHierarchy) return;
            foreach (var h in target.GetComponents<T>().ToList()) if (!(h is Behaviour b) || b.isActiveAndEnabled) call(h);
        }
        public void PointerDown(GameObject target, Vector2 position)
        {
            var e = new PointerEventData(this) { position = position, pressPosition = position, pointerPress = target };
            Execute<IPointerDownHandler>(target, h => h.OnPointerDown(e));
            // Begin-drag is sent on every press, before any movement; Unity sends it only once the
            // pointer moves past the drag threshold.
            Execute<IBeginDragHandler>(target, h => h.OnBeginDrag(e));
        }
        public void Drag(GameObject target, Vector2 position, Vector2 delta) { var e = new PointerEventData(this) { position = position, delta = delta, dragging = true }; Execute<IDragHandler>(target, h => h.OnDrag(e)); }
        public void PointerUp(GameObject target, Vector2 position, bool click)
        {
            var e = new PointerEventData(this) { position = position, pointerPress = target };
            Execute<IPointerUpHandler>(target, h => h.OnPointerUp(e));
            // End-drag is sent on every release, even when no drag happened; Unity sends it only
            // after a drag began.
            Execute<IEndDragHandler>(target, h => h.OnEndDrag(e));
            if (click) Execute<IPointerClickHandler>(target, h => h.OnPointerClick(e));
        }
        public void Click(GameObject target, Vector2 position) { PointerDown(target, position); PointerUp(target, position, true); }
    }
}

namespace UnityEngine
{
    public class Canvas : Behaviour { }
}

namespace UnityEngine.UI
{
    public class UIBehaviour : MonoBehaviour { }
    public abstract class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
        public RectTransform rectTransform => transform as RectTransform;
        /// <summary>
        /// The body is empty, so nothing is marked for rebuild, as nothing is drawn.
        /// </summary>
        public void SetAllDirty() { }
    }
    public abstract class MaskableGraphic : Graphic { }
    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public Sprite sprite { get; set; }
        public Type type { get; set; }
        public float fillAmount { get; set; } = 1f;
    }
    public class RawImage : MaskableGraphic { public Texture texture { get; set; } }
    public class Text : MaskableGraphic
    {
        public virtual string text { get; set; } = "";
        public int fontSize { get; set; } = 14;
        /// <summary>Plain text width: half the font size per character.</summary>
        public float preferredWidth => (text ?? "").Length * fontSize * 0.5f;
    }

    public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        public bool interactable { get; set; } = true;
        public virtual void OnPointerDown(PointerEventData eventData) { }
        public virtual void OnPointerUp(PointerEventData eventData) { }
    }
    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : Events.UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
        public virtual void OnPointerClick(PointerEventData eventData) { if (interactable && isActiveAndEnabled) onClick.Invoke(); }
    }
    public class Toggle : Selectable, IPointerClickHandler
    {
        public class ToggleEvent : Events.UnityEvent<bool> { }
        private bool _isOn;
        public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();
        public bool isOn { get => _isOn; set { if (_isOn == value) return; _isOn = value; onValueChanged.Invoke(value); } }
        public void SetIsOnWithoutNotify(bool value) => _isOn = value;
        public virtual void OnPointerClick(PointerEventData eventData) { if (interactable) isOn = !isOn; }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>The scripts import the namespace but call none of it, so only the namespace is kept.</summary>
    internal static class NamespaceMarker { }
}
