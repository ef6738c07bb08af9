/*
 * Intersects the ray from origin along direction with the plane through planePosition with normal
 * planeUp.
 */
using UnityEngine;

public class RaycastUtil
{
    public static Vector3 Plane(Vector3 origin, Vector3 direction, Vector3 planePosition, Vector3 planeUp)
    {
        var dot = Vector3.Dot(planePosition - origin, planeUp) / Vector3.Dot(direction, planeUp);
        return direction * dot + origin;
    }
}
