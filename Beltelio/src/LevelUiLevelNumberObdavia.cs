using System;

public class LevelUiLevelNumberObdavia : LevelUiLevelNumber
{
    protected override void SetLevelDisplay(int level)
    {
        // Level is one-based. With PerRoundlyCount at 5, level 5 shows "1"; level 7 shows "2-2".
        if (level % DataConstants.PerRoundlyCount == 0)
        {
            _text.text = (level / DataConstants.PerRoundlyCount).ToString();
            return;
        }
        _text.text = String.Format("{0}-{1}", (level / DataConstants.PerRoundlyCount + 1), level % DataConstants.PerRoundlyCount);
    }
}
