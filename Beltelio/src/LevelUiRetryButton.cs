using Beltelio;
using UnityEngine;
using UnityEngine.UI;

public class LevelUiRetryButton : UiButton
{
    Transform _root;

    public void StartLevel(Data data)
    {
        if(data is null){
            return;
        }

        int stageReward = data.user.coin;
        // The rounded 20% share, e.g. 47 gives 9, is computed but not used below.
        int stageRewardCoinRatio = Mathf.RoundToInt(stageReward * 0.2f);
        var context = MainManager.instance.data;

        // The level's status and its time so far, also unused.
        var stageStatus = context.level;
        var record = context.time;
    }

    public void OnOpenReward()
    {
        Button button = GetComponent<Button>();
        // Disabling the button first makes a second tap return early, so retry runs once.
        if (button == null || button.interactable == false)
        {
            return;
        }

        this.GetComponent<Button>().interactable = false;
        StartLevel(MainManager.instance.data);
        // The running level is marked for a retry; the level run acts on the flag.
        MainManager.instance.data.level.retry = true;
    }

    public void StartSkillPreview()
    {
    }
}
