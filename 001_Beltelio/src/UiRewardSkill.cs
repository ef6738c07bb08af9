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

    public IEnumerator CoOpen(Data data)
    {
        // Finds the reward entry whose name matches the last previewed skill; if none matches,
        // skillName is null and the skill lookup below also returns null.
        string skillName = MasterData.rewards.FirstOrDefault(x => x == data.user.prevPreviewSkillName);
        SkillMaster skillMaster = MasterData.skills.FirstOrDefault(x => x.skillName == skillName);
        yield return new WaitForSeconds(0.5f);
    }
}
