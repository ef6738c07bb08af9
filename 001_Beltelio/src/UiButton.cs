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

    private void OnEnable() { }
    private void OnDisable() { }

    public void OnPointerClick(PointerEventData eventData) { }
    public void OnPointerDown(PointerEventData eventData) { }
    public void OnPointerUp(PointerEventData eventData) { }

    public virtual void SetActive(bool active) { }

    public bool IsDown() { return pointerDown; }

    /// <summary>
    /// Plays the named state of the button's look, e.g. "Normal".
    /// </summary>
    public void Play(string stateName) { }

    public void Update() { }
    public void LateUpdate() { }
}
