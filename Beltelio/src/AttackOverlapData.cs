/// <summary>
/// An attack made by overlapping the target rather than by a body's speed; it deals a fixed damage.
/// </summary>
public class AttackOverlapData : AttackData
{
}
