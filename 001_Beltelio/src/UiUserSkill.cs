using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UiUserSkill : MonoBehaviour
{
    [System.NonSerialized] public Transform prefabs;
    [System.NonSerialized] public Transform root;
    [System.NonSerialized] public UiUserSkillCloseButton closeButton;
    [System.NonSerialized] public List<UiUserSkillItem> items = new List<UiUserSkillItem>();
    public void Initialize()
    {
        closeButton.Initialize();
        closeButton.ButtonDown += (sender, e) =>
        {
            // Closing hides the panel, clears the special UI flag and saves unit data.
            Util.gameU.data.ui.user.userSkill.root.gameObject.SetActive(false);
            Util.gameU.data.ui.val.haveSpecialUi = false;
            Util.gameU.unitData.Save();
        };
    }
    public IEnumerator CoOpen(Data data)
    {
        // Only skills with index 100 or more and level at least 1 are listed, in index order.
        List<SkillMaster> userSkills = data.master.skill.list.Where(a => a.index >= 100 && a.level >= 1).OrderBy(a => a.index).ToList();
        for (int i = 0; i < userSkills.Count; i++)
        {
            UiUserSkillItem item = null;
            // When there are more skills than items, the first item is opened again instead of a
            // new one.
            if (items.Count <= i)
            {
                item = data.ui.user.userSkill.items[0];
            }
            else
            {
                item = data.ui.user.userSkill.items[i];
            }
            item.OnOpen();
        }
        yield return null;
    }
}
