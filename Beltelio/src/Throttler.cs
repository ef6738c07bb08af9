using System;

/// <summary>
/// A step repeated while a skill's move runs, and what to do when the move ends.
/// </summary>
public class Throttler
{
    public Action Step;
    public Action End;

    public Throttler(Action step)
    {
        Step = step;
    }
}
