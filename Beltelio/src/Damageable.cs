/// <summary>
/// A character's invincibility flags (Character.damageable).
/// </summary>
public class Damageable
{
    public bool IsInvincible;
    public bool soulImmuneByPopper;
}
