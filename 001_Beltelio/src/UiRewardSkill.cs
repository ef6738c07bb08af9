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
        // Finds the video entry whose name matches the current video; if none matches, skillName
        // is null and the skill lookup below also returns null.
        string skillName = (string)MasterDataManager.GetEntryDatas(MasterDataPath.VIDEOS).FirstOrDefault(x => (string)x == data.CurrentVideo.name);
        SkillMaster skillMaster = ((SkillMasters)MasterDataManager.GetEntryDatas(MasterDataPath.SKILLS)).entry.FirstOrDefault(x => x.name == skillName);
        yield return new WaitForSeconds(0.5f);
    }
}
