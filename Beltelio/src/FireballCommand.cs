/*
 * Runs the fireball skill as a coroutine. It reports a two-step attack to the skill manager and
 * turns the user until it faces the level's first enemy. It then flags the right hand as an attack
 * bone, takes an idle fireball from the factory and places it at the right-hand bone. After a
 * quarter second it clears the bone flags and launches the fireball in the facing direction, then
 * switches to the third two-step entry and fires its animation trigger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FireballCommand : SkillCommand
{
    public FireballCommand(Character user, SkillParameter skillParameter) : base(user, skillParameter)
    {
    }

    public override IEnumerator CoExecute(List<Vector3> worldInputs)
    {
        skillManager.onCurrentCommand?.Invoke(AttackType.TWO_STEP);

        var enemies = MainManager.instance.data.level.enemies;
        if (enemies.Length > 0)
        {
            // The wanted value is 1 when the first enemy lies at a larger x than the user, else
            // -1; the user spins 300 degrees a second about y until its direction value matches.
            while (user.direction != (enemies[0].transform.position.x > user.transform.position.x ? 1 : -1))
            {
                yield return new WaitForEndOfFrame();
                user.transform.Rotate(0f, 300f * Time.deltaTime, 0f);
            }
        }

        if(user == null) yield break;
        
        var motion = user.GetComponent<Animator>();

        SetAttackBone(new HumanBodyBones[] { HumanBodyBones.RightHand });

        var extendSkill = user.skillData[AttackType.TWO_STEP][2];
        var projectile = (Fireball)MainManager.instance.projectileFactory.GetIdleProjectile(ProjectileFactory.ProjectileType.Fireball);
        projectile.transform.position = user.humanoid.GetBoneTransform(SkillCharacterUtil.GetBone(BoneType.RightHand)).position;
        projectile.gameObject.SetActive(true);
        
        yield return new WaitForSeconds(0.25f);
        
        ResetAttackBone();

        projectile.Launch(new FireballStrategy(user, user.direction));
        
        user.currentAttack = (extendSkill, user);

        motion.ResetTrigger(Config.tap2StepKey);
        
        motion.SetTrigger(extendSkill.animationName);
    }
}
