using UnityEngine;

/// <summary>
/// Animator parameter names of the characters and the materials of a hit.
/// </summary>
public class Config
{
    public const string HitKey = "Hit";
    public const string IsFloatingKey = "IsFloating";
    public const string tap2StepKey = "Tap2Step";

    public static Config Instance { get; } = new Config();

    /// <summary>
    /// Material shown while a character takes damage, and the one it goes back to.
    /// </summary>
    public Material damageMat;
    public Material originalMat;
}
