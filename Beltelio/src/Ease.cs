/*
 * Runs time-based tweens as coroutines and gives frame-rate scaled lerp steps. Every Co* curve
 * wraps CoLerp, which advances a counter by Time.deltaTime, or by Time.unscaledDeltaTime when
 * realTime is set, and hands counter / duration to the curve, which reshapes it for the caller's
 * onUpdate. Only CoLerp, CoInCubic and CoOutBack accept realTime. The FixedLerp overloads turn a
 * per-frame ratio into an interpolation step scaled by delta time.
 */
using System;
using System.Collections;
using UnityEngine;

public static class Ease
{
    /// <summary>
    /// Means no delta time was given; the FixedLerp overloads compare against it exactly, so an
    /// explicit deltaTime of -1 is treated as not given.
    /// </summary>
    private const float NO_DELTA_TIME = -1f;
    public static IEnumerator CoLerp(float duration, float from, float to, Action<float> onUpdate, bool realTime = false)
    {
        yield return CoLerp(duration, (ratio) =>
        {
            onUpdate(Mathf.Lerp(from, to, ratio));
        }, realTime);
    }
    public static IEnumerator CoLerp(float duration, Action<float> onUpdate, bool realTime = false)
    {
        // With duration 0.5 and frames of 0.2 s, onUpdate gets 0.4, 0.8, then 1.0, never 0; a
        // duration of zero or less skips the loop, and onUpdate is never called.
        float counter = 0f;
        while (counter < duration)
        {
            counter += realTime ? Time.unscaledDeltaTime : Time.deltaTime;
            // Clamping makes the final call exactly 1 even when the last frame overshoots.
            if (counter >= duration)
            {
                counter = duration;
            }
            onUpdate(counter / duration);
            yield return null;
        }
    }
    public static IEnumerator CoInCubic(float duration, Action<float> onUpdate, bool realTime = false)
    {
        yield return CoLerp(duration, (t) =>
        {
            float ratio = Mathf.Pow(t, 3f);
            onUpdate(ratio);
        }, realTime);
    }
    /// <summary>
    /// Takes no realTime flag, so it always follows scaled time; the quart and quint variants below
    /// do the same.
    /// </summary>
    public static IEnumerator CoOutCubic(float duration, Action<float> onUpdate)
    {
        yield return CoLerp(duration, (t) =>
        {
            float ratio = 1 - Mathf.Pow(1 - t, 3f);
            onUpdate(ratio);
        });
    }
    public static IEnumerator CoInQuart(float duration, Action<float> onUpdate)
    {
        yield return CoLerp(duration, (t) =>
        {
            float ratio = Mathf.Pow(t, 4f);
            onUpdate(ratio);
        });
    }
    public static IEnumerator CoOutQuart(float duration, Action<float> onUpdate)
    {
        yield return CoLerp(duration, (t) =>
        {
            float ratio = 1f - Mathf.Pow(1f - t, 4f);
            onUpdate(ratio);
        });
    }
    public static IEnumerator CoInOutQuint(float duration, Action<float> onUpdate)
    {
        yield return CoLerp(duration, (t) =>
        {
            // Both halves give 0.5 at t = 0.5, so the curve is continuous there.
            float ratio = t < 0.5f ? 16f * t * t * t * t * t : 1f - Mathf.Pow(-2f * t + 2f, 5f) / 2f;
            onUpdate(ratio);
        });
    }
    public static IEnumerator CoInQuint(float duration, Action<float> onUpdate)
    {
        yield return CoLerp(duration, (t) =>
        {
            float ratio = t * t * t * t * t;
            onUpdate(ratio);
        });
    }
    public static IEnumerator CoOutQuint(float duration, Action<float> onUpdate)
    {
        yield return CoLerp(duration, (t) =>
        {
            float ratio = 1 - Mathf.Pow(1 - t, 5f);
            onUpdate(ratio);
        });
    }
    public static IEnumerator CoOutBack(float duration, Action<float> onUpdate, bool realTime = false)
    {
        const float c1 = 1.70158f;
        const float c3 = c1 + 1f;
        yield return CoLerp(duration, (t) =>
        {
            // At t = 0 this is 1 - 2.70158 + 1.70158 = 0 and at t = 1 it is 1; at t = 0.8 it is
            // about 1.046, so it passes 1 before settling.
            float ratio = 1f + c3 * Mathf.Pow(t - 1f, 3f) + c1 * Mathf.Pow(t - 1f, 2f);
            onUpdate(ratio);
        }, realTime);
    }
    /// <summary>
    /// With the default sentinel, this frame's Time.deltaTime is used.
    /// </summary>
    public static float FixedLerp(float from, float to, float ratio, float deltaTime = NO_DELTA_TIME)
    {
        const float FPS_RATIO = 2f;
        if (deltaTime == NO_DELTA_TIME)
        {
            deltaTime = Time.deltaTime;
        }
        // With ratio 0.5 at 60 fps the step is 0.5 * (1/60) * 2 ≈ 0.017; Mathf.Lerp clamps the
        // step to the range 0 to 1.
        return Mathf.Lerp(from, to, ratio * (deltaTime * FPS_RATIO));
    }
    public static Vector3 FixedLerp(Vector3 from, Vector3 to, float ratio, float deltaTime = NO_DELTA_TIME)
    {
        if (deltaTime == NO_DELTA_TIME)
        {
            // With the sentinel, the ratio is shaped by an out-cubic curve and this frame's
            // Time.deltaTime is used.
            ratio *= 1f - Mathf.Pow(1f - ratio, 3f);
            deltaTime = Time.deltaTime;
        }
        // Scales by 1.5 instead of the float overload's 2; with the sentinel, ratio 0.5 is shaped
        // to 0.4375 before scaling, while an explicit deltaTime leaves the ratio unshaped.
        return Vector3.Lerp(from, to, ratio * deltaTime * FPS_TO_DELTA_TIME_RATIO);
    }
    public static Quaternion FixedLerp(Quaternion from, Quaternion to, float ratio, float deltaTime = NO_DELTA_TIME)
    {
        if (deltaTime == NO_DELTA_TIME)
        {
            ratio *= 1f - Mathf.Pow(1f - ratio, 3f);
            deltaTime = Time.deltaTime;
        }
        return Quaternion.Lerp(from, to, ratio * deltaTime * FPS_TO_DELTA_TIME_RATIO);
    }
    private const float FPS_TO_DELTA_TIME_RATIO = 1.5f;
    public static Quaternion FixedSlerp(Quaternion from, Quaternion to, float ratio, float deltaTime = NO_DELTA_TIME)
    {
        if (deltaTime == NO_DELTA_TIME)
        {
            ratio *= 1f - Mathf.Pow(1f - ratio, 3f);
            deltaTime = Time.deltaTime;
        }
        return Quaternion.Slerp(from, to, ratio * deltaTime * FPS_TO_DELTA_TIME_RATIO);
    }
}
