using System.Collections;
using UnityEngine;

public class UiRewardSkillNextButton : UiButton
{
    private Transform root;

    public void Initialize(Data data)
    {
    }

    public void OnOpen(Data data)
    {
    }

    /// <summary>
    /// Finishes immediately without yielding a frame.
    /// </summary>
    public IEnumerator CoPlay()
    {
        yield break;
    }
}
