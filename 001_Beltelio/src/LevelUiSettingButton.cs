using Beltelio;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// All entry points have no effect.
/// </summary>
public class LevelUiSettingButton : UiButton
{
    Transform _root;

    public void StartLevel(Data data)
    {
    }

    public void StartSkillPreview()
    {
    }

    public void OnOpenReward()
    {
    }
}
