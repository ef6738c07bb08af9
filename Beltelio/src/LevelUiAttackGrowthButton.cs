using Beltelio;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Attack variant; the level comes from playerAttackLevel and the master from the attack table.
/// </summary>
public class LevelUiAttackGrowthButton : LevelUiGrowthButtonBase
{
    protected override int GetPlayerParameterLevel(Data data)
    {
        return data.user.playerAttackLevel;
    }

    protected override void AddPlayerParameterLevel(Data data)
    {
        data.user.playerAttackLevel++;
    }

    protected override IPlayerParameterMaster GetMaster(int level)
    {
        // A null result here, meaning no row for this level, is what produces the MAX display.
        return MasterData.playerAttacks.FirstOrDefault(p => p.level == level);
    }
}
