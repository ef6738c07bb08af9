/// <summary>
/// Fixed values shared by the managers.
/// </summary>
public static class KyeConst
{
    /// <summary>
    /// Space kept around the banner ad, in screen pixels.
    /// </summary>
    public const float AD_SPACING = 0f;
}
