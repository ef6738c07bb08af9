using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This is a plain class, not a MonoBehaviour, so nothing advances it unless its owner calls
/// MoveNext.
/// </summary>
public class ManualCoroutine
{
    /// <summary>
    /// Holds a stack of enumerators, so the last one pushed is the first one popped.
    /// </summary>
    private Stack<IEnumerator> _coroutines;

    public bool MoveNext()
    {
        return default;
    }

    /// <summary>
    /// The unscaleTime flag picks unscaled time, which still runs when Time.timeScale is 0.
    /// </summary>
    public static IEnumerator CoWait(float duration, bool unscaleTime = false)
    {
        return default;
    }

    public static IEnumerator CoWait(params IEnumerator[] coroutines)
    {
        return default;
    }

    public static IEnumerator CoWait(List<IEnumerator> coroutines)
    {
        return default;
    }

    /// <summary>
    /// This overload takes ManualCoroutine instances, not IEnumerator objects.
    /// </summary>
    public static IEnumerator CoWait(List<ManualCoroutine> manualCoroutines)
    {
        return default;
    }

    public static IEnumerator CoWait(Animator animator, float time, bool fixedTime = false)
    {
        return default;
    }

    public static IEnumerator CoWaitUntil(System.Func<bool> wait)
    {
        return default;
    }
}
