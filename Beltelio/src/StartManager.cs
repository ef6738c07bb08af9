/// <summary>
/// Runs the attack motions that skill commands set.
/// </summary>
public class StartManager
{
    public static StartManager Instance { get; } = new StartManager();

    public Throttler attackMotion;

    public void SetAttackMotion(Throttler motion)
    {
        attackMotion = motion;
    }
}
