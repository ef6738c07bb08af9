/*
 * Asset for the eruption skill, creating an EruptionCommand bound to the given user.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "SkillParameter/Eruption", fileName = "EruptionParameter")]
public class EruptionParameter : SkillParameter
{
    protected override ISkillCommand InitializeCommand(Character user)
    {
        return new EruptionCommand(user, this);
    }
}
