/*
 * Pointer state held as plain public fields: flags for press, release, click and drag transitions,
 * plus the positions where the press, release and click happened.
 */
using UnityEngine;

public class InputData
{
    public bool justPointerDown;                // 0x10
    public bool pointerDown;                    // 0x11
    public bool justPointerUp;                  // 0x12
    public bool clicked;                        // 0x13
    public Vector3 justPointerDownPosition;     // 0x14
    public Vector3 justPointerUpPosition;       // 0x20
    public Vector3 clickPosition;               // 0x2C
    public bool justBeginDrag;                  // 0x38
    public bool drag;                           // 0x39
    public bool justEndDrag;                    // 0x3A
}
