/// <summary>
/// Read-only view of one player parameter entry: its level, coin amount and value.
/// </summary>
public interface IPlayerParameterMaster
{
    int Level { get; }
    int Coin { get; }
    float Value { get; }
}
