/*
 * Binds a growth button to the player's HP. The level is read from and raised on
 * data.user.playerHpLevel, and the next row is the first HP master with that level, or null, which
 * the base shows as MAX.
 */
using Beltelio;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class LevelUiHpGrowthButton : LevelUiGrowthButtonBase
{
    protected override int GetPlayerParameterLevel(Data data)
    {
        return data.user.playerHpLevel;
    }

    protected override void AddPlayerParameterLevel(Data data)
    {
        data.user.playerHpLevel++;
    }

    protected override IPlayerParameterMaster GetMaster(int level)
    {
        return MasterData.playerHps.FirstOrDefault(p => p.level == level);
    }
}
