/// <summary>
/// The player's torque buffs (data.playerBuff).
/// </summary>
public class PlayerBuff
{
    public void ResetToBaseTorque(BoneType boneType)
    {
    }
}
