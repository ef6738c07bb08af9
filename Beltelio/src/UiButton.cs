using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Exposes per-frame flags for click, pointer down and pointer up, plus whether the pointer is
/// held, for other scripts to poll.
/// </summary>
public class UiButton : MonoBehaviour, IPointerClickHandler, IEventSystemHandler, IPointerDownHandler, IPointerUpHandler
{
    public bool pointerDownTween;
    public Transform pointerDownTweenTarget;
    public Image[] images = new Image[0];
    public Text[] texts = new Text[0];
    public bool justClicked { get; set; }
    public bool justPointerDown { get; set; }
    public bool justPointerUp { get; set; }
    public bool pointerDown { get; set; }

    /// <summary>
    /// The pointer-down tween: the target shrinks to this scale while held, at this speed per second.
    /// </summary>
    private const float PointerDownScale = 0.9f;
    private const float PointerDownTweenSpeed = 2f;

    private void OnEnable() { ResetState(); }
    private void OnDisable() { ResetState(); }

    /// <summary>
    /// A button that is shown or hidden starts over: no flag is left set and the target is at full size.
    /// </summary>
    private void ResetState()
    {
        justClicked = false;
        justPointerDown = false;
        justPointerUp = false;
        pointerDown = false;
        if (pointerDownTween && pointerDownTweenTarget != null)
        {
            pointerDownTweenTarget.localScale = Vector3.one;
        }
    }

    public void OnPointerClick(PointerEventData eventData) { justClicked = true; }
    public void OnPointerDown(PointerEventData eventData) { justPointerDown = true; pointerDown = true; }
    public void OnPointerUp(PointerEventData eventData) { justPointerUp = true; pointerDown = false; }

    public virtual void SetActive(bool active) { gameObject.SetActive(active); }

    public bool IsDown() { return pointerDown; }

    /// <summary>
    /// Plays the named state of the button's look, e.g. "Normal".
    /// </summary>
    public void Play(string stateName)
    {
        if (TryGetComponent(out Animator animator))
        {
            animator.Play(stateName);
        }
    }

    public void Update()
    {
        // Unscaled time, so the press still shows while the game is paused.
        if (pointerDownTween && pointerDownTweenTarget != null)
        {
            float to = pointerDown ? PointerDownScale : 1f;
            float scale = Mathf.MoveTowards(pointerDownTweenTarget.localScale.x, to, PointerDownTweenSpeed * Time.unscaledDeltaTime);
            pointerDownTweenTarget.localScale = Vector3.one * scale;
        }
    }

    /// <summary>
    /// The just* flags set by this frame's events are cleared after every Update has read them.
    /// </summary>
    public void LateUpdate()
    {
        justClicked = false;
        justPointerDown = false;
        justPointerUp = false;
    }
}
