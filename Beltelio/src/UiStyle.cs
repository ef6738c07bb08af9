using UnityEngine;

/// <summary>
/// What the tutorial hint shows: the skill to draw, and a caliper between two pointers when
/// showCaliper is set. onModified marks a change that LevelUiTutorial has not laid out yet.
/// </summary>
public class UiStyle
{
    public readonly MainManager mainManager;
    public bool onModified;
    public bool showCaliper;
    public Vector3 pointer0;
    public Vector3 pointer1;
    public string skillName;

    public UiStyle(MainManager mainManager)
    {
        this.mainManager = mainManager;
    }
}
