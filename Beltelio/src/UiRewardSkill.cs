using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class UiRewardSkill : MonoBehaviour
{
    private Transform root;
    private UiRewardSkillRewardButton rewardButton;
    private UiRewardSkillGetButton getButton;
    private UiRewardSkillNextButton nextButton;
    private UiRewardSkillProgress progress;
    private UiSkillPreview preview;
    private RawImage rawImage;
    /// <summary>
    /// True from a clear that opens the window until it is closed; the level waits on it.
    /// </summary>
    public bool opened { get; private set; }
    /// <summary>
    /// The parts are children of the window, found here; the window starts hidden.
    /// </summary>
    public void Initialize(Data data)
    {
        root = transform.GetChild(0);
        rewardButton = GetComponentInChildren<UiRewardSkillRewardButton>(true);
        getButton = GetComponentInChildren<UiRewardSkillGetButton>(true);
        nextButton = GetComponentInChildren<UiRewardSkillNextButton>(true);
        progress = GetComponentInChildren<UiRewardSkillProgress>(true);
        preview = GetComponentInChildren<UiSkillPreview>(true);
        rawImage = GetComponentInChildren<RawImage>(true);
        rewardButton.Initialize(data);
        getButton.Initialize(data);
        nextButton.Initialize(data);
        progress.Initialize(data);
        preview.Initialize(data);
        rawImage.texture = preview.renderTexture;
        root.gameObject.SetActive(false);
    }

    /// <summary>
    /// The first reward skill not got yet; null when every one is got.
    /// </summary>
    public static string NextRewardSkillName(Data data)
    {
        return MasterData.rewards.FirstOrDefault(x => data.user.rewardSkillNames.Contains(x) == false);
    }

    /// <summary>
    /// After a clear: the reward skill in progress moves one step and the window shows it, with
    /// the get button once the progress is full; a full progress stays full until the skill is
    /// got. The window runs as its own coroutine; the next level starts once it is closed. Opens
    /// nothing when no reward skill is left.
    /// </summary>
    public void ClearLevel(Data data)
    {
        data.user.prevPreviewSkillName = NextRewardSkillName(data);
        if (data.user.prevPreviewSkillName == null)
        {
            return;
        }
        opened = true;
        StartCoroutine(CoOpen(data));
    }

    /// <summary>
    /// The skill goes to the user's skills; the progress starts over for the next reward skill.
    /// </summary>
    private static void GetSkill(Data data, SkillMaster skillMaster)
    {
        data.user.skillNames.Add(skillMaster.skillName);
        data.user.rewardSkillNames.Add(skillMaster.skillName);
        data.user.rewardProgress = 0;
        data.user.Save();
    }

    public IEnumerator CoOpen(Data data)
    {
        // Finds the reward entry whose name matches the last previewed skill; if none matches,
        // skillName is null and the skill lookup below also returns null.
        string skillName = MasterData.rewards.FirstOrDefault(x => x == data.user.prevPreviewSkillName);
        SkillMaster skillMaster = MasterData.skills.FirstOrDefault(x => x.skillName == skillName);
        // The step is taken as the coroutine starts, on the frame of the clear.
        data.user.rewardProgress = Mathf.Min(data.user.rewardProgress + 1, skillMaster.maxRewardProgress);
        data.user.Save();
        yield return new WaitForSeconds(0.5f);
        bool full = data.user.rewardProgress >= skillMaster.maxRewardProgress;
        // The level's number and setting button hide behind the window.
        data.level.ui.OnOpenReward();
        root.gameObject.SetActive(true);
        progress.OnOpen(data, skillMaster);
        StartCoroutine(preview.CoOpen(data, skillMaster));
        if (full)
        {
            getButton.OnOpen(data);
        }
        else
        {
            rewardButton.OnOpen(data);
        }
        nextButton.OnOpen(data);
        // Slides up from -1000 like the other windows and lands exactly at 0.
        yield return Ease.CoOutBack(1f / DataConstants.WindowSpeed, (f) =>
        {
            root.localPosition = new Vector3(0, Mathf.LerpUnclamped(-1000, 0, f), 0);
        });
        root.localPosition = new Vector3(0, 0, 0);
        // The get button gives the skill; the reward button gives it for a rewarded ad when one is
        // ready; next goes on without it.
        while (true)
        {
            if (getButton.justClicked)
            {
                GetSkill(data, skillMaster);
                break;
            }
            if (rewardButton.justClicked && data.game.system.RewardedReady)
            {
                yield return data.game.system.CoShowRewarded();
                data.game.ad.OnRewardedAdEnd();
                if (data.game.system.LastRewardedReceived)
                {
                    GetSkill(data, skillMaster);
                    break;
                }
            }
            if (nextButton.justClicked)
            {
                break;
            }
            yield return null;
        }
        root.gameObject.SetActive(false);
        rewardButton.Initialize(data);
        getButton.Initialize(data);
        nextButton.Initialize(data);
        progress.Initialize(data);
        data.level.ui.StartSkillPreview();
        opened = false;
    }
}
