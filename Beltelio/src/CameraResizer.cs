using UnityEngine;

/// <summary>
/// Zoom bounds of the main camera's orthographic size.
/// </summary>
public class CameraResizer : MonoBehaviour
{
    public float minOrthographicSize;
    public float maxOrthographicSize;
}
