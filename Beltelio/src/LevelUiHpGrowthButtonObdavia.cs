/*
 * HP growth button that shows the change as text: current HP to HP plus 15%, and LV n to n+1. For
 * example, 200 HP at level 3 shows 200 → 230 and LV3 → LV4; at max, both sides show the current
 * values.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelUiHpGrowthButtonObdavia : LevelUiHpGrowthButton
{
    [SerializeField]
    Text levelLabel;

    protected override void SetLevelDisplay(Data data)
    {
        var currentMaster = MasterData.playerHps.Find(p => p.level == data.user.playerHpLevel);
        // The cast truncates, so an HP of 110 gives an increase of 16, not 16.5.
        var hpUp = (int)(currentMaster.value * 0.15f);
        levelNumber.text = $" HP {currentMaster.value} → {currentMaster.value + hpUp}";
        levelLabel.text = $"LV{currentMaster.level} → LV{currentMaster.level + 1}";
        levelLabel.SetAllDirty();
    }

    protected override void SetLevelMaxDisplay(Data data)
    {
        var currentMaster = MasterData.playerHps.Find(p => p.level == data.user.playerHpLevel);
        levelNumber.text = $" HP {currentMaster.value} → {currentMaster.value}";
        levelLabel.text = $"{currentMaster.level} → {currentMaster.level}";
        levelLabel.SetAllDirty();
    }
}
