using UnityEngine;

[CreateAssetMenu(menuName = "SkillParameter/Fireball", fileName = "FireballParameter")]
public class FireballParameter : SkillParameter
{
    /// <summary>
    /// Binds a new fireball command to the casting character.
    /// </summary>
    protected override ISkillCommand InitializeCommand(Character skillUser)
    {
        return new FireballCommand(skillUser, this);
    }
}
