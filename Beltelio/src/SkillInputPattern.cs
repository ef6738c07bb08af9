using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class SkillInputPattern
{
    [SerializeField]
    private List<SkillInput> skillInputSequence;

    private SkillInputString _inputStringCache;

    /// <summary>
    /// Convert the entire key input sequence within skill to one string.
    /// </summary>
    public SkillInputString InputString
    {
        get
        {
            // Built once on first read; later edits to the sequence do not show in the cached
            // string.
            return _inputStringCache ??= new SkillInputString(this.skillInputSequence);
        }
    }
}
