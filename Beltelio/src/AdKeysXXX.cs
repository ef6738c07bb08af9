/// <summary>
/// Overrides each ad key and ad unit ID property of the base AdKeys type with a fixed string
/// literal.
/// </summary>
public class AdKeysXXX : Beltelio.AdKeys {
    public override string MaxSdkKey => "";
    public override string AdjustAppToken => "";
    public override string MaxInterstitialAdUnitId => "";
    public override string MaxRewardedAdUnitId => "";
    public override string MaxBannerAdUnitId => "";
}
