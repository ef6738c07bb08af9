using System;

public class LevelUiLevelNumberObdavia : LevelUiLevelNumber
{
    protected override void SetLevelDisplay(int level)
    {
        // Level is made one-based first. If PerRoundlyCount were 5, level 4 becomes 5 and shows
        // "1"; level 6 becomes 7 and shows "2-2".
        if (++level % DataConstants.PerRoundlyCount == 1)
        {
            _text.text = (level / DataConstants.PerRoundlyCount).ToString();
            return;
        }
        _text.text = String.Format("{0}-{1}", (level / DataConstants.PerRoundlyCount + 1), level % DataConstants.PerRoundlyCount);
    }
}
