using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the reward progress as a fraction of the skill's max progress and animates the bar from
/// the previous step to the current one.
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
        root.SetParent(data.level.ui.transform, false);
        root.gameObject.SetActive(true);
        StartCoroutine(CoPlay(data, skillMaster));
    }
    public System.Collections.IEnumerator CoPlay(Data data, SkillMaster skillMaster)
    {
        // Progress 3 of 5 animates from 0.4 to 0.6; maxRewardProgress of zero divides by zero.
        float from = (float) (data.user.rewardProgress - 1) / skillMaster.maxRewardProgress;
        float to = (float) data.user.rewardProgress / skillMaster.maxRewardProgress;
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
