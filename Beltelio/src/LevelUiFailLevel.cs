using System.Collections;
using UnityEngine;

public class LevelUiFailLevel : MonoBehaviour
{
    [SerializeField]
    private GameObject _root;

    /// <summary>
    /// True while the banner is up; the level run waits for it to go.
    /// </summary>
    public bool shown => _root.activeSelf;

    public void Initialize()
    {
        _root.SetActive(false);
    }

    public void StartLevel()
    {
        StartCoroutine(CoFailLevel(MainManager.instance.data));
    }

    public IEnumerator CoFailLevel(Data data)
    {
        // Shows the fail banner for a fixed 3.3 seconds with no input check, then hides it.
        _root.SetActive(true);
        yield return new WaitForSeconds(3.3f);
        _root.SetActive(false);
    }
}
