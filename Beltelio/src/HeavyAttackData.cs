/// <summary>
/// A heavy attack: its target is not set floating.
/// </summary>
public class HeavyAttackData : AttackData
{
}
