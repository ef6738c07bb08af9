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

        int stageReward = data.CalcStageReward();
        // The rounded 20% share, e.g. 47 gives 9, is computed but not used below.
        int stageRewardCoinRatio = Mathf.RoundToInt(stageReward * 0.2f);
        var context = Instance<Data>.I.GetSession().context;

        var stageStatus = context.InvokeAdditional<IStageStatusRecorder>().GetStageStatus();
        var record = stageStatus.ReportStageRecord(GameSession.gameTime);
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
        StartLevel(Instance<Data>.I);
        CommonRetry();
    }

    public void StartSkillPreview()
    {
    }
}
