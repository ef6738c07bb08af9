using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level screen (data.level.ui): holds the LevelUi* parts and passes each step of the level on
/// to them.
/// </summary>
public class LevelUi : MonoBehaviour
{
    /// <summary>
    /// Full-screen cover that CoFadeIn fades out.
    /// </summary>
    [SerializeField] private Image _fade;
    public LevelUiLevelNumber levelNumber;
    public LevelUiGrowth growth;
    public LevelUiHit hit;
    public LevelUiRetryButton retryButton;
    public LevelUiSettingButton settingButton;
    public LevelUiIncomeRewardButton incomeRewardButton;
    public LevelUiSkillName skillName;
    public LevelUiTutorial tutorial;
    /// <summary>
    /// The cursor over the finger while a level plays.
    /// </summary>
    public UiCursor cursor;
    public LevelUiClearLevel clearLevel;
    public LevelUiFailLevel failLevel;
    /// <summary>
    /// The reward window opened after a clear, and the user skill list.
    /// </summary>
    public UiRewardSkill rewardSkill;
    public UiUserSkill userSkill;

    private Data _data;

    /// <summary>
    /// The cover goes from opaque to clear in 0.5 seconds, then hides. The caller steps this with
    /// plain MoveNext, so the fade, whose curve is a nested coroutine, is stepped here frame by
    /// frame through a ManualCoroutine.
    /// </summary>
    public IEnumerator CoFadeIn()
    {
        _fade.gameObject.SetActive(true);
        Color color = _fade.color;
        ManualCoroutine it = new ManualCoroutine(Ease.CoLerp(0.5f, 1f, 0f, (alpha) =>
        {
            _fade.color = new Color(color.r, color.g, color.b, alpha);
        }));
        while (it.MoveNext())
        {
            yield return null;
        }
        _fade.gameObject.SetActive(false);
    }

    public void StartLevel(Data data)
    {
        _data = data;
        failLevel.Initialize();
        levelNumber.StartLevel(data);
        growth.StartLevel(data);
        hit.StartLevel(data);
        retryButton.StartLevel(data);
        // A retry turned the button off; each level turns it on again.
        retryButton.GetComponent<Button>().interactable = true;
        settingButton.StartLevel(data);
        incomeRewardButton.Set(data);
        skillName.StartLevel();
        tutorial.StartLevel(data);
    }

    public void ClearLevel()
    {
        clearLevel.StartLevel();
    }

    public void FailLevel()
    {
        failLevel.StartLevel();
    }

    /// <summary>
    /// The retry button is left out: its OnOpenReward starts a retry.
    /// </summary>
    public void OnOpenReward()
    {
        levelNumber.OnOpenReward();
        settingButton.OnOpenReward();
    }

    public void StartSkillPreview()
    {
        levelNumber.StartSkillPreview();
        retryButton.StartSkillPreview();
        settingButton.StartSkillPreview();
    }

    /// <summary>
    /// The tutorial hint checks each frame whether its style changed.
    /// </summary>
    private void Update()
    {
        tutorial.Set(_data);
    }
}
