using System.Collections;
using UnityEngine;

public class LevelUiClearLevel : MonoBehaviour
{
    [SerializeField]
    private GameObject _root;

    /// <summary>
    /// True while the banner is up; the level run waits for it to go.
    /// </summary>
    public bool shown => _root.activeSelf;

    public void StartLevel()
    {
        StartCoroutine(CoClearLevel(MainManager.instance.data));
    }

    public IEnumerator CoClearLevel(Data data)
    {
        _root.SetActive(true);
        _root.transform.localScale = new Vector3(2.3f, 2.3f, 2.3f);
        yield return new WaitForSeconds(1.3f);
        // The 1.3 second wait comes first so a tap made while the banner appears cannot dismiss
        // it; after that, a left click, touch or Space hides it.
        while (Input.GetMouseButtonDown(0) == false && Input.GetKeyDown(KeyCode.Space) == false)
        {
            yield return null;
        }
        _root.SetActive(false);
    }
}
