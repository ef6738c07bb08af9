/// <summary>
/// Numbered in groups: tens for the body, 20s for hands, 30s for feet, 100s for pairs.
/// </summary>
public enum BoneType
{
    None = 0,
    All = 1,
    Body = 10,
    LeftHand = 20,
    RightHand = 21,
    LeftFoot = 30,
    RightFoot = 31,
    LeftHand_RightHand = 100,
    LeftFoot_RightFoot = 101,
}
