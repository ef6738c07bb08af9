/*
 * Base for skill commands: it holds the acting character and its parameters and gives subclasses
 * helpers for per-frame steps, attack-bone flags and movement. Each move helper counts a factor
 * down to 0 with a fixed-update DOTween tween. A Throttler handed to StartManager lerps the
 * position from the start toward the target by that factor. Its End callback snaps to the target
 * and toggles ragdoll joints, while an impulse on the humanoid rigidbody is added at once.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;

public abstract class SkillCommand : ISkillCommand
{
    protected readonly Character user;
    protected readonly SkillParameter skillParameter;

    protected SkillCommand(Character user, SkillParameter skillParameter)
    {
        this.user = user;
        this.skillParameter = skillParameter;
    }

    /// <summary>
    /// Length of the skill's motion in seconds.
    /// </summary>
    protected float clipLength = 1f;

    /// <summary>
    /// Calls each step every frame with the elapsed ratio (0..1) of the duration.
    /// </summary>
    protected IEnumerator ExecuteSkillCoroutine(float duration, params System.Action<float>[] steps)
    {
        // With duration 1 and 0.25 s frames the steps see 0, 0.25, 0.5 and 0.75; ratio 1 is never
        // passed, and a duration of 0 or less runs no step.
        for (var time = 0f; time < duration; time += Time.deltaTime)
        {
            var ratio = time / duration;
            steps.ForEach(step => step(ratio));
            yield return null;
        }
    }

    public abstract IEnumerator CoExecute(List<Vector3> worldInputs);

    /// <summary>
    /// Looked up with GetComponent on each access.
    /// </summary>
    protected SkillManager skillManager => user.GetComponent<SkillManager>();
    
    protected void SetAttackBone(HumanBodyBones[] bones)
    {
        // Both bone helpers act on the first attack trigger with isTrigger set; this one only sets
        // flags to true, so earlier flags stay until ResetAttackBone clears every key.
        var attackTrigger = user.attackTriggers.Find(a => a.isTrigger);

        bones.ForEach(bone =>
        {
            attackTrigger.tags[bone] = true;
        });
    }
    
    protected void ResetAttackBone()
    {
        var attackTrigger = user.attackTriggers.Find(a => a.isTrigger);

        attackTrigger.tags.Keys.ToList().ForEach(key => attackTrigger.tags[key] = false);
    }
    
    protected void MoveX(Vector3 to)
    {
        const float speed = 30f;
        
        // The factor starts at 2 and reaches 0 in 2/30 s; Lerp clamps it to 1, so the body stays
        // at its start until the factor drops below 1, then reaches the target.
        var lerp = 2f;
        var tween = DOTween.To(() => lerp, x => lerp = x, 0f, lerp / speed).SetUpdate(UpdateType.Fixed);
        var from = user.transform.position;
        var motion = new Throttler(() => user.transform.position = Vector3.Lerp(to, from, lerp));
        
        motion.End = () =>
        {
            tween.Kill();
            user.transform.position = to;

            // Disables the first ragdoll joint in list order that is either foot.
            ActiveRagdollJoint footJoint = user.activeRagdoll.ragdollJoints.Find(joint => 
            {
                bool isLeftFoot = joint == user.activeRagdoll.joints[HumanBodyBones.LeftFoot];
                bool isRightFoot = joint == user.activeRagdoll.joints[HumanBodyBones.RightFoot];
                return isLeftFoot || isRightFoot;
            });
            if(footJoint != null) footJoint.enabled = false;
        };
        StartManager.Instance.SetAttackMotion(motion);
        
        var direction = user.direction > 0 ? 1f : -1f;
        
    
        float addPower = 40;
        // The impulse adds 40 in the facing direction and pulls toward the target by 300 per unit
        // of x distance, doubled under buff. Example: 2 units left of the target, facing +1, no
        // buff gives x = 40 + 600 = 640.
        float buffPower = 300f * (SkillManager.isBuff ? 2f : 1f);
        
        Vector3 offsetFromTarget = new Vector3(user.transform.position.x - to.x, 0, 0);
        user.humanoidRigidbody.AddForce(new Vector3(direction * addPower, 0, 0) - offsetFromTarget * buffPower, ForceMode.Impulse);
    }

    protected void MoveY(Vector3 from, Vector3 to)
    {
        user.activeRagdoll.ragdollJoints.ForEach(joint => joint.enabled = false); //바로 전원attachment enable true하면 어색하므로 , 지금 켜있던거도 times 초동안 꺼주면서 자연스럽게 바꿔줌.           
        var times = 1.3f;
        
        var lerp = times;
        // Here the factor runs from 1.3 to 0, so the body holds at from while it is above 1, then
        // converges on to, where the end callback sets it.
        var tween = DOTween.To(() => lerp, x => lerp = x, 0f, times).SetUpdate(UpdateType.Fixed);
        var motion = new Throttler(() =>
        {
            // Once the factor has fallen 0.2 below 1.3, the rotation spring is set to 0 on every
            // tick.
            if (lerp <= times - 0.2f)
            {
                user.activeRagdoll.SetRotationSpring(0f);
            }
            if(user.transform != null)
                user.transform.position = Vector3.Lerp(to, from, lerp);
        });
    
        motion.End = () =>
        {
            tween.Kill();
            user.transform.position = to;
            
            user.activeRagdoll.ragdollJoints.ForEach(joint =>
            {
                if(joint != user.activeRagdoll.joints[HumanBodyBones.LeftFoot])
                    joint.enabled = true; //왼발을 제외한 나머지 켜주기. 왼발은 moveX에서 껐다가 꺼짐.
            });
        };
        StartManager.Instance.SetAttackMotion(motion);
        
        // Lerp with t = 1 returns the target, so the upward impulse is the target's y times 400,
        // or 800 under buff.
        var direction = Vector3.Lerp(from, to, 1f);
        var power = 400f * (SkillManager.isBuff ? 2f : 1f);
        
        user.humanoidRigidbody.AddForce(new Vector3(0, direction.y, 0) * power, ForceMode.Impulse);
    }
    
    protected void MoveXY(Vector3 to)
    {
        var lerp = 1.8f;
        // Starts at 1.8 and ends in 0.06 s; as in MoveX, the position holds at the start until the
        // factor falls below 1.
        var tween = DOTween.To(() => lerp, x => lerp = x, 0f, lerp / 30f).SetUpdate(UpdateType.Fixed);
        var from = user.transform.position;
        var motion = new Throttler(() =>
        {
            if(user != null)
                user.transform.position = Vector3.Lerp(to, from, lerp);
        });
        
        motion.End = () =>
        {
            tween.Kill();
            
            if (user == null) return;
            user.transform.position = to;

            var footJoint = user.activeRagdoll.ragdollJoints.Find(joint =>
            {
                bool isLeftFoot = joint == user.activeRagdoll.joints[HumanBodyBones.LeftFoot];
                bool isRightFoot = joint == user.activeRagdoll.joints[HumanBodyBones.RightFoot];
                return isLeftFoot || isRightFoot;
            });
            if(footJoint != null) footJoint.enabled = false;
        };
        StartManager.Instance.SetAttackMotion(motion);
        
        var direction = user.direction > 0 ? 1f : -1f;

        float power = 450f * (SkillManager.isBuff ? 2f : 1f);
        
        // The horizontal impulse is the facing times 300 times power: 135000 without buff, 270000
        // with it.
        user.humanoidRigidbody.AddForce(new Vector3(direction * 300f, 0, 0) * power, ForceMode.Impulse);        
    }
}
