using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reward button that stays hidden at open, then pops in after a delay.
/// </summary>
public class UiRewardSkillRewardButton : UiButton
{
    [SerializeField] private Transform root;
    /// <summary>
    /// The colours the scene gave, kept at the first Initialize and brought back by the pop-in.
    /// </summary>
    private Color[] imageColors;
    private Color[] textColors;
    public void Initialize(Data data)
    {
        root.gameObject.SetActive(false);
        imageColors = imageColors ?? images.Select(a => a.color).ToArray();
        textColors = textColors ?? texts.Select(a => a.color).ToArray();
        // Images and texts start transparent; the pop-in brings them back.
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
        images.ForEach((a, i) => a.color = imageColors[i]);
        texts.ForEach((a, i) => a.color = textColors[i]);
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
