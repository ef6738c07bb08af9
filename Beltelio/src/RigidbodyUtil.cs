/*
 * Returns a torque-like vector along the rotation axis from transform.up toward a target, scaled
 * by angle in radians times 5.
 */
using UnityEngine;

public class RigidbodyUtil : MonoBehaviour
{
    public static Vector3 TorqueSpring(Transform transform, Vector3 targetPosition, bool world = false)
    {
        // With world set, targetPosition is a point and the direction to it is used; otherwise it
        // is itself the direction.
        var rotation = world ? Quaternion.FromToRotation(transform.up, targetPosition - transform.position) : Quaternion.FromToRotation(transform.up, targetPosition);
        Vector3 axis;
        float angle;
        rotation.ToAngleAxis(out angle, out axis);
        // Wraps angles above 180 to the shorter turn: 270 becomes -90.
        angle = angle > 180f ? angle - 360f : angle;
        return (axis * angle * Mathf.Deg2Rad * 5f);
    }
}
