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

    public ManualCoroutine()
    {
        _coroutines = new Stack<IEnumerator>();
    }

    public ManualCoroutine(IEnumerator coroutine) : this()
    {
        Run(coroutine);
    }

    public static ManualCoroutine Create(IEnumerator coroutine)
    {
        return new ManualCoroutine(coroutine);
    }

    /// <summary>
    /// True while an enumerator is left on the stack.
    /// </summary>
    public bool IsRunning => _coroutines.Count > 0;

    /// <summary>
    /// Steps one frame: a yielded IEnumerator is pushed and stepped at once, a finished one is
    /// popped and its caller goes on; any other yielded value ends the step.
    /// </summary>
    public bool MoveNext()
    {
        Stack<IEnumerator> coroutines = _coroutines;
        while (coroutines.Count > 0)
        {
            IEnumerator top = coroutines.Peek();
            bool next = top.MoveNext();
            // Run, Stop or Cancel may have been called inside the step; the top then is no longer
            // this enumerator and the new stack is left as it is.
            if (coroutines.Count == 0 || coroutines.Peek() != top)
            {
                return IsRunning;
            }
            if (next == false)
            {
                coroutines.Pop();
                continue;
            }
            if (top.Current is IEnumerator nested)
            {
                coroutines.Push(nested);
                continue;
            }
            return true;
        }
        return false;
    }

    public void Next()
    {
        MoveNext();
    }

    public void Update()
    {
        MoveNext();
    }

    /// <summary>
    /// Starts the coroutine in place of the running one; it is first stepped by the next
    /// MoveNext.
    /// </summary>
    public void Run(IEnumerator coroutine)
    {
        _coroutines.Clear();
        if (coroutine != null)
        {
            _coroutines.Push(coroutine);
        }
    }

    /// <summary>
    /// Steps the running coroutine, first making a new one from the factory when none is left.
    /// </summary>
    public bool Execute(System.Func<IEnumerator> factory)
    {
        if (IsRunning == false)
        {
            Run(factory());
        }
        return MoveNext();
    }

    public void Stop()
    {
        _coroutines.Clear();
    }

    public void Cancel()
    {
        Stop();
    }

    /// <summary>
    /// The unscaleTime flag picks unscaled time, which still runs when Time.timeScale is 0.
    /// </summary>
    public static IEnumerator CoWait(float duration, bool unscaleTime = false)
    {
        float time = 0f;
        while (time < duration)
        {
            yield return null;
            time += unscaleTime ? Time.unscaledDeltaTime : Time.deltaTime;
        }
    }

    public static IEnumerator CoWait(params IEnumerator[] coroutines)
    {
        return CoWait(new List<IEnumerator>(coroutines));
    }

    public static IEnumerator CoWait(List<IEnumerator> coroutines)
    {
        List<ManualCoroutine> manualCoroutines = new List<ManualCoroutine>();
        foreach (IEnumerator coroutine in coroutines)
        {
            manualCoroutines.Add(new ManualCoroutine(coroutine));
        }
        return CoWait(manualCoroutines);
    }

    /// <summary>
    /// This overload takes ManualCoroutine instances, not IEnumerator objects.
    /// </summary>
    public static IEnumerator CoWait(List<ManualCoroutine> manualCoroutines)
    {
        // All are stepped side by side, one step a frame, until every one has finished.
        while (true)
        {
            bool running = false;
            foreach (ManualCoroutine manualCoroutine in manualCoroutines)
            {
                running |= manualCoroutine.MoveNext();
            }
            if (running == false)
            {
                yield break;
            }
            yield return null;
        }
    }

    public static IEnumerator CoWait(Animator animator, float time, bool fixedTime = false)
    {
        // The time runs at the animator's speed, so a paused animator holds the wait.
        float counter = 0f;
        while (counter < time)
        {
            yield return null;
            counter += (fixedTime ? Time.fixedDeltaTime : Time.deltaTime) * animator.speed;
        }
    }

    public static IEnumerator CoWaitUntil(System.Func<bool> wait)
    {
        while (wait() == false)
        {
            yield return null;
        }
    }
}
