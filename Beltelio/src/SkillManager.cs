using System;
using UnityEngine;

/// <summary>
/// A character's skill runner (Character.skill); announces the kind of attack a command starts.
/// </summary>
public class SkillManager : MonoBehaviour
{
    /// <summary>
    /// While on, skill moves push with twice the power.
    /// </summary>
    public static bool isBuff;

    public Action<AttackType> onCurrentCommand;
}
