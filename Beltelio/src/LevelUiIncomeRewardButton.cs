/*
 * Button whose Set takes the level data but changes nothing.
 */
using UnityEngine;

public class LevelUiIncomeRewardButton : UiButton
{
    public void Set(Data data){
    }
}
