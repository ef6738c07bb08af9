/*
 * Skill configuration asset that subclasses turn into a runnable command. GenerateData pairs a new
 * command for the given user with each input pattern's cached input string. It also copies the
 * master, bone, trigger and damage animation settings into the resulting SkillData.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public abstract class SkillParameter : ScriptableObject
{
    [Header("Skill Master")]
    [SerializeField]
    protected SkillMaster skillMaster;

    public SkillMaster Master => skillMaster;
    
    [Header("Exclusive Bone")]
    [SerializeField]
    protected BoneType boneType;

    [SerializeField]
    protected List<SkillInputPattern> inputPatterns;

    [SerializeField]
    protected string damageAnimation;

    /// <summary>
    /// Animator trigger that starts the skill's motion.
    /// </summary>
    [SerializeField]
    protected string skillAnimationTrigger;

    public string SkillAnimationTrigger => skillAnimationTrigger;

    public SkillData GenerateData(Character user)
    {
        // Each call makes a new command, so every user gets its own instance; the trigger string
        // is also stored as the animation name.
        return new SkillData(
            command: this.InitializeCommand(user),
            inputStrings: this.inputPatterns.Select(skillInputPattern => skillInputPattern.InputString)
        )
        {
            skillMaster = this.skillMaster,
            boneType = this.boneType,
            animationName = this.skillAnimationTrigger,
            damageAnimation = this.damageAnimation,
        };
    }

    /// <summary>
    /// When executed to SKillManager, generate command instance with the skill user character
    /// </summary>
    protected abstract ISkillCommand InitializeCommand(Character user);
}
