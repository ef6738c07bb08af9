/*
 * Converts between world, screen and canvas-local positions. Screen points come from
 * camera.WorldToScreenPoint. Canvas-local results subtract either the canvas centre (half its
 * rect, or half the screen) or the screen point of a RectTransform's position.
 */
using UnityEngine;

public class PositionUtil
{
    public static Vector2 ScreenPositionToCanvasOverlayLocalPosition(RectTransform rectTransform, Vector2 screenPosition)
    {
        // Treats the screen origin as the rect's bottom-left, so local origin is its centre:
        // screen (600,400) on a 1200x800 rect gives (0,0).
        return screenPosition - new Vector2(rectTransform.rect.width * 0.5f, rectTransform.rect.height * 0.5f);
    }

    public static Vector2 ScreenPositionToCanvasScreenLocalPosition(Camera camera, RectTransform rectTransform, Vector2 screenPosition)
    {
        return screenPosition - (Vector2)camera.WorldToScreenPoint(rectTransform.position);
    }

    public static Vector2 WorldPositionToCanvasOverlayWorldPosition(Camera camera, Vector3 worldPosition)
    {
        var point = WorldPositionToScreenPosition(camera, worldPosition);
        // Screen.width / 2 is integer division, so odd sizes round down: width 1081 subtracts 540.
        point.x -= Screen.width / 2;
        point.y -= Screen.height / 2;
        return point;
    }

    public static Vector2 WorldPositionToScreenPosition(Camera camera, Vector3 worldPosition)
    {
        return camera.WorldToScreenPoint(worldPosition);
    }

    /// <summary>
    /// The Vector2 worldPosition widens to a Vector3 with z set to 0 before projection.
    /// </summary>
    public static Vector2 WorldPositionToCanvasScreenLocalPosition(Camera camera, RectTransform rectTransform, Vector2 worldPosition)
    {
        return WorldPositionToScreenPosition(camera, worldPosition) - (Vector2)camera.WorldToScreenPoint(rectTransform.position);
    }
}
