/// <summary>
/// Tags of the fighting characters.
/// </summary>
public static class GameTagParameters
{
    public const string Player = "Player";
    public const string AI = "AI";
}
