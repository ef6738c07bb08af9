using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reward button that stays hidden at open, then pops in after a delay.
/// </summary>
public class UiRewardSkillRewardButton : UiButton
{
    [SerializeField] private Transform root;
    public void Initialize(Data data)
    {
        root.gameObject.SetActive(false);
        // Images and texts start transparent; nothing shown here brings them back.
        images.ForEach(a => a.color = Color.clear);
        texts.ForEach(a => a.color = Color.clear);
    }
    public void OnOpen(Data data)
    {
        StartCoroutine(CoPlay(data));
    }
    public System.Collections.IEnumerator CoPlay(Data data)
    {
        // Realtime waits and easing keep the pop-in running when time scale is zero.
        yield return new WaitForSecondsRealtime(1.2f);
        root.gameObject.SetActive(true);
        yield return Ease.CoOutBack(0.5f, (ratio) =>
        {
            // Scales from 3x down to 1x, with the back easing overshooting slightly below 1 before
            // settling.
            root.transform.localScale = Vector3.Lerp(Vector3.one * 3f, Vector3.one, ratio);
        }, true);
        yield return new WaitForSecondsRealtime(0.1f);
    }
    public new void Update()
    {
        base.Update();
        if (IsDown() == false)
        {
            Play("Normal");
        }
    }
}
