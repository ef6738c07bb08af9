using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A character's attack collider and the bones marked as attacking (Character.attackTriggers).
/// </summary>
public class AttackTrigger
{
    public bool isTrigger;
    public Dictionary<HumanBodyBones, bool> tags = new Dictionary<HumanBodyBones, bool>();
}
