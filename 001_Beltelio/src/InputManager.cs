using UnityEngine;
using UnityEngine.EventSystems;


/// <summary>
/// Receives pointer and drag events from the EventSystem and records them into the shared Data. The
/// object needs a raycast target for these events to arrive.
/// </summary>
public class InputManager : MonoBehaviour, IPointerDownHandler, IPointerClickHandler, IPointerUpHandler,
    IBeginDragHandler, IDragHandler, IEndDragHandler
{
    private Data _data;
    /// <summary>
    /// Called with the shared Data after each pointer event has been recorded.
    /// </summary>
    public System.Action<Data> onInputReceived;


    /// <summary>
    /// Must run before any pointer event arrives, because the handlers write into _data.
    /// </summary>
    public void Initialize( Data data )
    {
        _data = data;
    }


    /// <summary>
    /// LateUpdate runs after every Update in the frame, so input gathered this frame is settled
    /// before it is read.
    /// </summary>
    public void ManualLateUpdate()
    {
        _data.input.justPointerDown = false;
        _data.input.justPointerUp = false;
        _data.input.clicked = false;
        _data.input.justBeginDrag = false;
        _data.input.justEndDrag = false;
    }


    public void OnPointerDown( PointerEventData eventData )
    {
        _data.input.justPointerDown = true;
        _data.input.pointerDown = true;
        _data.input.justPointerDownPosition = eventData.position;
        onInputReceived?.Invoke( _data );
    }


    public void OnPointerClick( PointerEventData eventData )
    {
        _data.input.clicked = true;
        _data.input.clickPosition = eventData.position;
        onInputReceived?.Invoke( _data );
    }


    public void OnPointerUp( PointerEventData eventData )
    {
        _data.input.justPointerUp = true;
        _data.input.pointerDown = false;
        _data.input.justPointerUpPosition = eventData.position;
        onInputReceived?.Invoke( _data );
    }


    public void OnBeginDrag( PointerEventData eventData )
    {
        _data.input.justBeginDrag = true;
        _data.input.drag = true;
        onInputReceived?.Invoke( _data );
    }


    public void OnDrag( PointerEventData eventData )
    {
        onInputReceived?.Invoke( _data );
    }


    public void OnEndDrag( PointerEventData eventData )
    {
        _data.input.justEndDrag = true;
        _data.input.drag = false;
        onInputReceived?.Invoke( _data );
    }
}
