/// <summary>
/// Numbered in groups: tens for the body, 20s for hands and arms, 30s for feet and legs, 100s for
/// pairs.
/// </summary>
public enum BoneType
{
    None = 0,
    All = 1,
    Body = 10,
    Head = 11,
    Spine = 12,
    Chest = 13,
    UpperChest = 14,
    Hips = 15,
    LeftHand = 20,
    RightHand = 21,
    UpperLeftArm = 22,
    UpperRightArm = 23,
    LowerLeftArm = 24,
    LowerRightArm = 25,
    LeftFoot = 30,
    RightFoot = 31,
    UpperLeftLeg = 32,
    UpperRightLeg = 33,
    CalfLeftLeg = 34,
    CalfRightLeg = 35,
    LeftHand_RightHand = 100,
    LeftFoot_RightFoot = 101,
}
