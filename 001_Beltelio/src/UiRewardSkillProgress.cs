using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the skill's level as a fraction of its max level and animates the bar from the previous
/// level to the current one.
/// </summary>
public class UiRewardSkillProgress : MonoBehaviour
{
    [SerializeField] private Transform root;
    [SerializeField] private Image bgImage;
    [SerializeField] private Image fgImage;
    [SerializeField] private Text ratioText;
    [SerializeField] private float minFgWidth;
    public void Initialize(Data data)
    {
        root.gameObject.SetActive(false);
    }
    public void OnOpen(Data data, SkillMaster skillMaster)
    {
        data.ui.markerBattleUpper.AddChild(root);
        root.gameObject.SetActive(true);
        StartCoroutine(CoPlay(data, skillMaster));
    }
    public System.Collections.IEnumerator CoPlay(Data data, SkillMaster reward)
    {
        // Level 3 of 5 animates from 0.4 to 0.6; maxLevel of zero divides by zero.
        float from = (float) (reward.level - 1) / reward.maxLevel;
        float to = (float) reward.level / reward.maxLevel;
        yield return Ease.CoOutQuart(0.5f, (ratio) =>
        {
            SetRatio(Mathf.Lerp(from, to, ratio));
        });
    }
    private void SetRatio(float ratio)
    {
        // The text is floored, so 0.999 shows as 99%.
        ratioText.text = $"{Mathf.FloorToInt(ratio * 100):N0}%";
        ((RectTransform) fgImage.transform).sizeDelta = new Vector2(bgImage.GetComponent<RectTransform>().sizeDelta.x * ratio, bgImage.GetComponent<RectTransform>().sizeDelta.y);
    }
}
