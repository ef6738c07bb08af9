/*
 * Shows a skill name and shrinks the font until the text fits its rect. Each new name cancels the
 * running ManualCoroutine and creates another, which Update advances one step per frame. The name
 * is written one step after creation. From then on, each step checks the text's width and lowers
 * the font size by one while it is wider than its rect, stopping at size 10.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelUiSkillName : MonoBehaviour
{
    [SerializeField]
    Text _text;
    ManualCoroutine _coroutine = new ManualCoroutine();

    public void StartLevel()
    {
        var skillName = _text.text;
        // With no name shown yet, fall back to the first skill of the player, if present.
        if (string.IsNullOrEmpty(skillName))
        {
            var user = MainManager.instance.data.user;
            if (user != null && user.skillNames != null)
            {
                var skills = user.skillNames;
                if (skills != null && skills.Count > 0)
                {
                    skillName = skills[0];
                }
            }
        }

        _coroutine.Cancel();
        // The fallback name, which may still be empty, is wrapped in a new SkillMaster so it takes
        // the same path as SetSkill.
        _coroutine = ManualCoroutine.Create(CoSetSkill(new SkillMaster() { skillName = skillName }));
    }

    public void SetSkill(SkillMaster skillMaster)
    {
        _coroutine.Cancel();
        _coroutine = ManualCoroutine.Create(CoSetSkill(skillMaster));
    }

    IEnumerator CoSetSkill(SkillMaster skillMaster)
    {
        yield return null;

        _text.text = skillMaster.skillName;

        while (true)
        {
            yield return null;

            // The width is checked a step after the text or size changed. A name that fits at once
            // ends the loop on its first check.
            if (_text.preferredWidth <= _text.rectTransform.rect.width)
            {
                break;
            }

            var rect = _text.rectTransform;
            rect.position = new Vector3(rect.position.x, rect.position.y, -100);

            // Text of size 14 that overflows at 14 and at 13 ends at 12 after two shrinking steps.
            _text.fontSize = _text.fontSize - 1;
            _text.SetAllDirty();

            // The loop stops at size 10 even if the text still overflows, and the name is written
            // again unchanged.
            if (_text.fontSize <= 10)
            {
                _text.text = skillMaster.skillName;
                break;
            }
        }
    }

    void Update()
    {
        _coroutine.Next();
    }
}
