/// <summary>
/// Switches for features; IsDebug picks the "_Debug" master assets.
/// </summary>
public static class FeatureSettings
{
    public static bool IsDebug { get; set; }
}
