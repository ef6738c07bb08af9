/*
 * Shows the current level's display number on a label, hides it while a reward window is open, and
 * shows it again for the skill preview.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelUiLevelNumber : MonoBehaviour
{
    public Transform _root;
    public Text _text;

    public void StartLevel(Data data)
    {
        SetLevelDisplay(data.CurrentDisplayLevel);
        _root.gameObject.SetActive(true);
    }

    /// <summary>
    /// Virtual so a subclass can print the level in another format.
    /// </summary>
    protected virtual void SetLevelDisplay(int level)
    {
        _text.text = level.ToString();
    }

    public void OnOpenReward()
    {
        _root.gameObject.SetActive(false);
    }

    public void StartSkillPreview()
    {
        _root.gameObject.SetActive(true);
    }
}
