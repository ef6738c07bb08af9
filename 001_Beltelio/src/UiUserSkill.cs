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
    }
    private void Update()
    {
        if (closeButton.justClicked)
        {
            // Closing hides the panel and saves the user data.
            root.gameObject.SetActive(false);
            MainManager.instance.data.user.Save();
        }
    }
    public IEnumerator CoOpen(Data data)
    {
        // Only the skills the user has are listed, in table order.
        List<SkillMaster> userSkills = MasterData.skills.Where(a => data.user.skillNames.Contains(a.skillName)).ToList();
        for (int i = 0; i < userSkills.Count; i++)
        {
            UiUserSkillItem item = null;
            // When there are more skills than items, the first item is opened again instead of a
            // new one.
            if (items.Count <= i)
            {
                item = items[0];
            }
            else
            {
                item = items[i];
            }
            item.OnOpen();
        }
        yield return null;
    }
}
