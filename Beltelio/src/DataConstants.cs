/// <summary>
/// Fixed numbers shared by the UI.
/// </summary>
public static class DataConstants
{
    /// <summary>
    /// How fast a window's open animation runs from 0 to 1, per second.
    /// </summary>
    public const float WindowSpeed = 4f;

    /// <summary>
    /// Levels per round in the "round-level" level display.
    /// </summary>
    public const int PerRoundlyCount = 5;
}
