using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The player's torque buffs (data.playerBuff).
/// </summary>
public class PlayerBuff
{
    /// <summary>
    /// The player's ragdoll joints that drive the bone; every joint for a skill without an exclusive
    /// bone (None, All).
    /// </summary>
    public IEnumerable<ActiveRagdollJoint> GetJoints(Data data, BoneType boneType)
    {
        return data.level.player.activeRagdoll.ragdollJoints.Where(a =>
            boneType == BoneType.None || boneType == BoneType.All || a.targetBone == SkillCharacterUtil.GetBone(boneType));
    }

    /// <summary>
    /// The bone's joints go back to the characters' base drive (data.character.torque).
    /// </summary>
    public void ResetToBaseTorque(BoneType boneType)
    {
        var data = MainManager.instance.data;

        foreach (var joint in GetJoints(data, boneType))
        {
            joint.SetRotationSpring(data.character.torque.spring);
            joint.SetRotationDamper(data.character.torque.damper);
        }
    }
}
