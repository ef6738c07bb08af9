/*
 * Runs the eruption skill as a coroutine. It clears the shared pool's finished flag, starts the
 * attack animation, and launches a pooled eruption projectile from the user's position. It then
 * holds the attack pose until the projectile's strategy raises that flag again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EruptionCommand : SkillCommand
{
    public EruptionCommand(Character user, SkillParameter skillParameter) : base(user, skillParameter)
    {
    }

    public override IEnumerator CoExecute(List<Vector3> worldInputs)
    {
        EruptionProjectilePool projectilePoolManager = ProjectilePoolManager.Instance as EruptionProjectilePool;
        // This must be cleared before launch, because EruptionStrategy sets it true only once the
        // pillar has travelled its full distance.
        projectilePoolManager.isFinished = false;
        this.user.humanoid.SetTrigger(this.skillParameter.SkillAnimationTrigger);
        this.user.humanoid.SetBool(AnimatorParameters.Status.BOOL_ATTACK, true);
        // The pillar rises at the user's feet and runs forward along the ground.
        Projectile eruption = MainManager.instance.projectileFactory.GetIdleProjectile(ProjectileFactory.ProjectileType.Eruption);
        eruption.transform.position = this.user.transform.position;
        eruption.gameObject.SetActive(true);
        eruption.Launch(new EruptionStrategy(this.user, this.user.direction));

        yield return null; // 물기둥이 다 튀어나올 때 까지 기다림
        while (projectilePoolManager.isFinished == false) { yield return null; }

        this.user.humanoid.SetBool(AnimatorParameters.Status.BOOL_ATTACK, false);
    }
}
