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
    public void LateUpdate()
    {
    }


    public void OnPointerDown( PointerEventData eventData )
    {
    }


    public void OnPointerClick( PointerEventData eventData )
    {
    }


    public void OnPointerUp( PointerEventData eventData )
    {
    }


    public void OnBeginDrag( PointerEventData eventData )
    {
    }


    public void OnDrag( PointerEventData eventData )
    {
    }


    public void OnEndDrag( PointerEventData eventData )
    {
    }
}
