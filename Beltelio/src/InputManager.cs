/*
 * Turns Unity EventSystems pointer and drag callbacks into flags and positions in the shared Data,
 * and calls onInputReceived after each event. Initialize must run before any event arrives.
 * ManualLateUpdate clears the one-frame flags each frame. A press starts a new stroke. Drag points
 * are moved onto the player's depth and shifted by the press offset, so the stroke traced in
 * LevelData starts at the player, wherever the finger touched.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class InputManager : MonoBehaviour, IPointerDownHandler, IPointerClickHandler, IPointerUpHandler,
    IBeginDragHandler, IDragHandler, IEndDragHandler
{
    /// <summary>
    /// Set by Initialize; every handler writes through it.
    /// </summary>
    private Data _data;
    /// <summary>
    /// Called with the shared Data after each pointer event has been recorded.
    /// </summary>
    public System.Action<Data> onInputReceived;


    public void Initialize( Data data )
    {
        _data = data;
    }


    /// <summary>
    /// A just-flag set by an event stays true only until this call, so readers must run earlier in
    /// the frame.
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
        // A new stroke starts; it is drawn from the player, wherever the finger touches the screen.
        LevelData level = _data.level;
        level.worldInputs.Clear();
        level.worldResampleInputs.Clear();
        level.inputLength = 0f;
        if ( level.player != null )
        {
            // Example: touch at (500,300) with the player at screen (480,200,10) gives offset
            // (20,100,-10). The z is overwritten later in AddWorldInput.
            level.justPointerDownScreenOffset = (Vector3)eventData.position - Camera.main.WorldToScreenPoint( level.player.transform.position );
            // With the offset taken off, this first point lands on the player's own position.
            AddWorldInput( eventData.position );
        }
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
        // AddWorldInput reads the player's transform, so it runs only with a player and while the
        // press is held.
        if ( _data.level.player != null && _data.input.pointerDown )
        {
            AddWorldInput( eventData.position );
        }
        onInputReceived?.Invoke( _data );
    }


    /// <summary>
    /// Distance between the points of LevelData.worldResampleInputs, in world units.
    /// </summary>
    private const float ResampleDistance = 0.1f;


    /// <summary>
    /// The screen point, less the press offset, on the player's plane; the stroke's length and its
    /// evenly spaced copy follow.
    /// </summary>
    private void AddWorldInput( Vector2 position )
    {
        LevelData level = _data.level;
        Camera camera = Camera.main;
        // A later drag to (530,350) with offset (20,100) becomes (510,250).
        Vector3 screen = (Vector3)position - level.justPointerDownScreenOffset;
        // Giving the point the player's depth from the camera puts the world point on that plane.
        screen.z = camera.WorldToScreenPoint( level.player.transform.position ).z;
        Vector3 world = camera.ScreenToWorldPoint( screen );
        if ( level.worldInputs.Count > 0 )
        {
            // Length sums the straight segments between points; the first point adds nothing.
            level.inputLength += Vector3.Distance( level.worldInputs[level.worldInputs.Count - 1], world );
        }
        level.worldInputs.Add( world );
        LineUtil.Resample( level.worldInputs, ResampleDistance, level.worldResampleInputs );
    }


    public void OnEndDrag( PointerEventData eventData )
    {
        _data.input.justEndDrag = true;
        _data.input.drag = false;
        onInputReceived?.Invoke( _data );
    }
}
