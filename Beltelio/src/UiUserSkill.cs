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
    /// <summary>
    /// The panel (Root) and the item prefab holder (Prefabs) are children found here; the items
    /// already under the panel are reused first. The panel starts hidden.
    /// </summary>
    public void Initialize()
    {
        root = transform.Find("Root");
        prefabs = transform.Find("Prefabs");
        closeButton = root.GetComponentInChildren<UiUserSkillCloseButton>(true);
        items = root.GetComponentsInChildren<UiUserSkillItem>(true).ToList();
        prefabs.gameObject.SetActive(false);
        root.gameObject.SetActive(false);
    }
    /// <summary>
    /// Called by the button the scene wires to it.
    /// </summary>
    public void Open()
    {
        StartCoroutine(CoOpen(MainManager.instance.data));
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
        root.gameObject.SetActive(true);
        for (int i = 0; i < userSkills.Count; i++)
        {
            UiUserSkillItem item = null;
            // When there are more skills than items, a new item is made from the prefab.
            if (items.Count <= i)
            {
                item = Instantiate(prefabs.GetComponentInChildren<UiUserSkillItem>(true), root);
                items.Add(item);
            }
            else
            {
                item = items[i];
            }
            item.OnOpen(userSkills[i]);
        }
        for (int i = userSkills.Count; i < items.Count; i++)
        {
            items[i].gameObject.SetActive(false);
        }
        // Slides up from -1000 like the other windows and lands exactly at 0.
        yield return Ease.CoOutBack(1f / DataConstants.WindowSpeed, (f) =>
        {
            root.localPosition = new Vector3(0, Mathf.LerpUnclamped(-1000, 0, f), 0);
        });
        root.localPosition = new Vector3(0, 0, 0);
        yield return null;
    }
}
