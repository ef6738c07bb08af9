/*
 * Float helpers: a linear range remap, plus one-sided clamps whose Vector3 forms clamp a single
 * component and copy the other two.
 */
using UnityEngine;

public class MathUtil
{
    /// <summary>
    /// Maps linearly without clamping, so outside values extrapolate: 5 in 0..10 to 100..200 gives
    /// 150, and 15 gives 250; equal fromMin and fromMax give a non-finite result.
    /// </summary>
    public static float Remap(float value, float fromMin, float fromMax, float toMin, float toMax)
    {
        return (value - fromMin) / (fromMax - fromMin) * (toMax - toMin) + toMin;
    }

    public static float ClampMin(float value, float min)
    {
        return value < min ? min : value;
    }

    public static float ClampMax(float value, float max)
    {
        return max < value ? max : value;
    }

    public static Vector3 ClampMinX(Vector3 value, float min)
    {
        return new Vector3(ClampMin(value.x, min), value.y, value.z);
    }

    public static Vector3 ClampMinY(Vector3 value, float min)
    {
        return new Vector3(value.x, ClampMin(value.y, min), value.z);
    }

    public static Vector3 ClampMinZ(Vector3 value, float min)
    {
        return new Vector3(value.x, value.y, ClampMin(value.z, min));
    }
}
