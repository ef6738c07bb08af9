/// <summary>
/// Animator parameter names the skill commands set.
/// </summary>
public static class AnimatorParameters
{
    public static class Status
    {
        public const string BOOL_ATTACK = "Attack";
    }

    public static class Action
    {
        public const string TRIGGER_RUNNING_SLIDING = "RunningSliding";
    }
}
