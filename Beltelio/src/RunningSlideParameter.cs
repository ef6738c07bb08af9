/*
 * Asset for the running slide skill, creating a RunningSlideCommand bound to the given user.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "SkillParameter/RunningSlide", fileName = "RunningSlideParameter")]
public class RunningSlideParameter : SkillParameter
{
    protected override ISkillCommand InitializeCommand(Character skillUser)
    {
        return new RunningSlideCommand(skillUser, this);
    }
}
