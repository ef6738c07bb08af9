/*
 * Runs a running slide: it starts the slide animation, disables the character's FreeSmoothMover,
 * and passes two callbacks with clipLength to ExecuteSkillCoroutine. One callback shifts the
 * rigidbody by the input path's horizontal steps. The other lifts slide invincibility once the
 * ratio it receives reaches 0.6.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RunningSlideCommand : SkillCommand
{
    public RunningSlideCommand(Character user, SkillParameter skillParameter) : base(user, skillParameter)
    {
    }

    public override IEnumerator CoExecute(List<Vector3> worldInputs)
    {
        var humanoidRigidbody = user.humanoidRigidbody;

        user.humanoid.SetTrigger(AnimatorParameters.Action.TRIGGER_RUNNING_SLIDING);
        user.humanoid.SetBool(AnimatorParameters.Status.BOOL_ATTACK, true);
        user.GetComponent<FreeSmoothMover>().enabled = false;

        // Only player- and AI-tagged users have their invincibility lifted by this skill.
        bool isInvincibleByRunningSlide = this.user.CompareTag(GameTagParameters.Player)
            || this.user.CompareTag(GameTagParameters.AI);

        void MoveAlongInputs(float ratio)
        {
            // The loop starts at 1 to pair each point with the one before, so fewer than two
            // inputs means no movement. Inputs at x 0, 2, 5 give moves of 2 then 3.
            for (var i = 1; i < worldInputs.Count; i++)
            {
                var inputVector = worldInputs[i] - worldInputs[i - 1];

                //WARN: isAffectedByGravity property work weird for delta position based movement.
                humanoidRigidbody.MovePosition(humanoidRigidbody.position + new Vector3(inputVector.x, 0, 0));
            }
        }

        void DisableInvincibility(float ratio)
        {
            float _time = 0.6f;
            
            if (ratio >= _time) // 중간쯤에 슬라이딩 무적 해제
            {
                if (!isInvincibleByRunningSlide) return;
                
                user.damageable.IsInvincible = false;
                
                if( user.CompareTag(GameTagParameters.Player))
                    user.damageable.soulImmuneByPopper = false;
            }
        }

        yield return this.ExecuteSkillCoroutine(clipLength, MoveAlongInputs, DisableInvincibility);
    }
}
