/*
 * Passes itself to the onClick callback on each pointer click; with none set, nothing happens.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DebugButton : MonoBehaviour, IPointerClickHandler
{
    public Text text;
    public Image bg;
    public Action<DebugButton> onClick;

    public void OnPointerClick(PointerEventData eventData)
    {
        onClick?.Invoke(this);
    }
}
