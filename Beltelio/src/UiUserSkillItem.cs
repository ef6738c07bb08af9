using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One entry in the user skill list: shows the skill's English name.
/// </summary>
public class UiUserSkillItem : MonoBehaviour
{
    [SerializeField] private Text _text;
    public void OnOpen(SkillMaster skillMaster)
    {
        _text.text = skillMaster.englishSkillName;
        gameObject.SetActive(true);
    }
}
