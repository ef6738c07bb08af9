using System;
using UnityEngine;

[Serializable]
public struct SkillInput
{
    public InputDir direction;  // 0x0
    /// <summary>
    /// A default struct gives 0 here, not 1; set it explicitly.
    /// </summary>
    public float scoreModifier; // 0x4
}
