/*
 * Shared hit-reaction and bone-lookup helpers for characters. The coroutines push the ragdoll
 * back, switch it to floating and flash damage materials, each timed with ManualCoroutine waits.
 * GetBone maps the game's BoneType to Unity's HumanBodyBones.
 */
using System.Collections;
using UnityEngine;

public static class SkillCharacterUtil
{
    public static IEnumerator CoDamageMotion(Character character, AttackData attack)
    {
        var motion = character.GetComponent<Animator>();
        var actor = character.activeRagdoll;
        
        motion.SetTrigger(Config.HitKey);
        
        if (!character.isStun)
        {
            // The push runs against the facing: a character facing +x (direction 1) is shoved
            // toward -x, each ragdoll joint's rigidbody getting an impulse of 50.
            var direction = character.direction > 0 ? -1 : 1;
            const float power = 50f;
            
            actor.ragdollJoints.ForEach(a => a.rigidbody.AddForce(new Vector3(direction, 0f, 0f) * power, ForceMode.Impulse));
        }

        yield return ManualCoroutine.CoWait(0.2f);
        
        // After 0.2 s the character is set floating, with rotation force 100, only when the
        // animator is not already floating and the attack is not a HeavyAttackData.
        bool isFloating = motion.GetBool(Config.IsFloatingKey);
        bool isCounter = attack is HeavyAttackData;
        if(!isFloating && !isCounter)
        {
            actor.SetRotationForce(100f);
            character.isFloating = true;
            motion.SetBool(Config.IsFloatingKey, true);
        }
    }

    public static IEnumerator CoDamageMaterial(Character character)
    {
        var skins = character.GetComponentsInChildren<SkinnedMeshRenderer>();
        
        // Swaps the shared material on every skinned mesh for 0.08 s, then assigns Config's
        // original material rather than whatever each renderer held before.
        skins.ForEach(a => a.sharedMaterial = Config.Instance.damageMat);

        yield return ManualCoroutine.CoWait(0.08f);
        
        skins.ForEach(a => a.sharedMaterial = Config.Instance.originalMat);
    }

    public static IEnumerator CoKilled(Character character)
    {
        var skins = character.GetComponentsInChildren<SkinnedMeshRenderer>();
        
        skins.ForEach(a =>
        {
            var materials = a.sharedMaterials;
            materials[0] = Config.Instance.damageMat; //버그 땜에 머티리얼0밖에 못바꿈;
            a.sharedMaterials = materials;
        });
    
        yield return ManualCoroutine.CoWait(0.22f);

        // Ten toggles of slot 0, each after a random 0.02 to 0.05 s wait; a slot holding the
        // original turns to damage, and any other material turns to the original.
        for (int i = 0; i < 10; i++)
        {
            yield return ManualCoroutine.CoWait(Random.Range(0.02f, 0.05f));

            skins.ForEach(a =>
            {
                var materials = a.sharedMaterials;
                if(materials[0] == Config.Instance.originalMat)
                {
                    materials[0] = Config.Instance.damageMat;
                }
                else
                {
                    materials[0] = Config.Instance.originalMat;
                }
                a.sharedMaterials = materials;
            });
        }
    
        // Ten toggles starting from the damage material end on it again, so slot 0 is set back to
        // the original here.
        skins.ForEach(a =>
        {
            var materials = a.sharedMaterials;
            materials[0] = Config.Instance.originalMat;
            a.sharedMaterials = materials;
        });
    }
    
    public static HumanBodyBones GetBone(BoneType boneType)
    {
        switch (boneType)
        {
            case BoneType.RightFoot: return HumanBodyBones.RightFoot;
            case BoneType.LeftFoot: return HumanBodyBones.LeftFoot;
            case BoneType.UpperRightArm: return HumanBodyBones.RightUpperArm;
            case BoneType.UpperLeftArm: return HumanBodyBones.LeftUpperArm;
            case BoneType.LowerRightArm: return HumanBodyBones.RightLowerArm;
            case BoneType.LowerLeftArm: return HumanBodyBones.LeftLowerArm;
            case BoneType.RightHand: return HumanBodyBones.RightHand;
            case BoneType.LeftHand: return HumanBodyBones.LeftHand;
            case BoneType.UpperChest: return HumanBodyBones.UpperChest;
            case BoneType.Chest: return HumanBodyBones.Chest;
            case BoneType.Spine: return HumanBodyBones.Spine;
            case BoneType.Hips: return HumanBodyBones.Hips;
        }
        
        // Any BoneType not listed above throws.
        throw new System.Exception();
    }
}
