/// <summary>
/// Kinds of attack a skill command starts.
/// </summary>
public enum AttackType
{
    TWO_STEP,
}
