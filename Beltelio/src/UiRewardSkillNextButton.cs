using System.Collections;
using UnityEngine;

public class UiRewardSkillNextButton : UiButton
{
    private Transform root;

    public void Initialize(Data data)
    {
        root = transform.GetChild(0);
        root.gameObject.SetActive(false);
    }

    public void OnOpen(Data data)
    {
        StartCoroutine(CoPlay());
    }

    /// <summary>
    /// Pops in after the reward button: scales from 3x down to 1x on realtime easing, as the reward button does.
    /// </summary>
    public IEnumerator CoPlay()
    {
        yield return new WaitForSecondsRealtime(1.2f);
        root.gameObject.SetActive(true);
        yield return Ease.CoOutBack(0.5f, (ratio) =>
        {
            root.localScale = Vector3.Lerp(Vector3.one * 3f, Vector3.one, ratio);
        }, true);
    }
}
