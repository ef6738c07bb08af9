using System.Collections.Generic;
using UnityEngine;

public class LineUtil
{
    public static List<Vector3> Resample(List<Vector3> inputs, float distance)
    {
        var result = new List<Vector3>();
        Resample(inputs, distance, result);
        return result;
    }

    /// <summary>
    /// Clears result first, so a reused list holds only this call's points. distance must be
    /// greater than zero, or the inner loop never advances. One input point gives just that point;
    /// an empty list throws at the first Add.
    /// </summary>
    public static void Resample(List<Vector3> inputs, float distance, List<Vector3> result)
    {
        result.Clear();
        result.Add(inputs[0]);
        // acc is the path length walked since the last emitted point, carried across segments.
        var acc = 0f;
        for (var i=0; i<inputs.Count-1; i++)
        {
            var s = inputs[i];
            var e = inputs[i+1];
            while (true)
            {
                var d = Vector3.Distance(s, e);
                // The rest of this segment is shorter than one step, so its length carries into
                // the next segment.
                if (acc + d < distance) // less than
                {
                    acc = acc + d;
                    break;
                }
                else if (acc + d == distance) // equal
                {
                    result.Add(e);
                    acc = 0f;
                    break;
                }
                else // greater than
                {
                    // Example: distance 1, acc 0.3, segment length 2 gives a step of 0.7; acc
                    // resets and the rest is measured from the new point.
                    var dir = (e - s).normalized;
                    s = s + dir * (distance - acc);
                    result.Add(s);
                    acc = 0f;
                }
            }
        }
        // The last input point is always kept, whatever the spacing; it is there already when the
        // last step landed on it.
        if (acc > 0f)
            result.Add(inputs[inputs.Count-1]);
    }

    public static List<Vector3> BSpline(List<Vector3> points, int div, int degree, bool cyclic)
    {
        var result = new List<Vector3>();
        BSpline(points, div, degree, cyclic, result);
        return result;
    }

    /// <summary>
    /// Always yields exactly div points, and none when div is zero or less. Example: 4 points, div
    /// 6 gives u = 0, 0.5, 1, 1.5, 2, 2.5, so u never reaches the last index.
    /// </summary>
    public static void BSpline(List<Vector3> points, int div, int degree, bool cyclic, List<Vector3> result)
    {
        result.Clear();
        for (int i = 0; i < div; i++)
        {
            var u = Mathf.Lerp(0, points.Count - 1, (float) i / div);
            var p = BSplineEvaluate(points, u, degree, cyclic);
            result.Add(p);
        }
    }

    static Vector3 BSplineEvaluate(List<Vector3> points, float t, int degree, bool cyclic)
    {
        var i0 = Mathf.FloorToInt(t);
        var i1 = i0 + 1;

        // Past the end, a cyclic path wraps to index 0 and an open one stays on the last point.
        if (i1 >= points.Count)
        {
            i1 = (cyclic) ? i1 % points.Count : points.Count - 1;
        }

        var basisT1 = (t - i0);
        var basisT2 = (1f - basisT1);

        var w1 = BSplineBasisWeight1(basisT1, t);
        var w2 = BSplineBasisWeight2(basisT2, t);

        float p1 = i0 + w1;
        float p2 = i1 - w2;
        // Clamping keeps both lookup indices inside the list.
        p1 = Mathf.Clamp(p1, 0f, points.Count - 1);
        p2 = Mathf.Clamp(p2, 0f, points.Count - 1);

        return Vector3.Lerp(points[Mathf.FloorToInt(p1)], points[Mathf.CeilToInt(p2)], t % 1);
    }

    static float BSplineBasisWeight1(float basisT, float t)
    {
        if (t < 1) return Mathf.Lerp(basisT, 1, 1 - t);
        if (t < 2) return Mathf.Sqrt(basisT / 2);
        return basisT / 6;
    }

    static float BSplineBasisWeight2(float basisT, float t)
    {
        if (t == 0) return Mathf.Lerp(0, basisT, t);
        if (t < 1) return Mathf.Sqrt(basisT / 2);
        return basisT / 6;
    }
}
